/*
 * Public purchase-flow input; ToInternal copies each field by name, so field order here does not
 * matter.
 */
namespace PlayPcSdkManaged.Billing
{
    public struct LaunchPurchaseFlowParams
    {
        public string OfferToken;
        public long Quantity;
        public string ObfuscatedAccountId;
        public string ObfuscatedProfileId;
        public bool IsOfferPersonalized;
    }
}
