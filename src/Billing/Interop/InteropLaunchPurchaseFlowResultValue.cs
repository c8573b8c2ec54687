/*
 * Native result of a purchase flow, holding one embedded purchase-details struct rather than a
 * pointer.
 */
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Billing.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropLaunchPurchaseFlowResultValue
    {
        public InteropProductPurchaseDetails ProductPurchaseDetails;
    }
}
