/*
 * Native layout for launching a purchase; field order here fixes what native code reads, and the
 * flag crosses as one byte.
 */
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Billing.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropLaunchPurchaseFlowParams
    {
        public string OfferToken;
        public string ObfuscatedAccountId;
        public string ObfuscatedProfileId;

        [MarshalAs(UnmanagedType.I1)]
        public bool IsOfferPersonalized;

        public long Quantity;
    }
}
