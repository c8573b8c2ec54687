/*
 * Native layout of one purchase; field order must match the native struct, and
 * ModelConversionsBilling copies every field into ProductPurchaseDetails.
 */
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Billing.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropProductPurchaseDetails
    {
        public string ObfuscatedAccountId;

        public string ObfuscatedProfileId;

        public string OrderId;

        public string PackageName;

        public string ProductId;

        public PurchaseState PurchaseState;
        /// <summary>
        /// Raw epoch seconds, which FromUnixTimeSeconds converts on the managed side.
        /// </summary>
        public long PurchaseTimeEpochSeconds;

        public string PurchaseToken;

        public long Quantity;

        [MarshalAs(UnmanagedType.I1)]
        public bool IsAcknowledged;

        public string Signature;

        public string SignedData;
    }
}
