/*
 * Native layout of one entry in the ids array that ToInternal builds.
 */
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Billing.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropProductId
    {
        public string Id;

        public ProductType ProductType;
    }
}
