/*
 * Successful purchases payload, one entry per native element, in native order.
 */
using System.Collections.Generic;

namespace PlayPcSdkManaged.Billing
{
    public struct QueryPurchasesResultValue
    {
        public List<ProductPurchaseDetails> ProductPurchaseDetails;
    }
}
