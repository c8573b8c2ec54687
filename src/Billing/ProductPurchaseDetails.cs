/*
 * Managed copy of one purchase. Every field is copied from the native struct, and PurchaseTime is
 * converted from epoch seconds into a DateTimeOffset with zero offset.
 */
using System;

namespace PlayPcSdkManaged.Billing
{
    public struct ProductPurchaseDetails
    {
        public string ProductId;
        public string PurchaseToken;
        public PurchaseState PurchaseState;
        public bool IsAcknowledged;
        public long Quantity;
        public string OrderId;
        public string ObfuscatedAccountId;
        public string ObfuscatedProfileId;
        public DateTimeOffset PurchaseTime;
        public string PackageName;
        public string Signature;
        public string SignedData;
    }
}
