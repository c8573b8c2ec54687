/*
 * Products to look up; a null list is sent as zero ids.
 */
using System.Collections.Generic;

namespace PlayPcSdkManaged.Billing
{
    public struct QueryProductDetailsParams
    {
        public List<ProductId> ProductIds;
    }
}
