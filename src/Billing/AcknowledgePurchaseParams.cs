/*
 * Carries the purchase token that ToInternal copies into unmanaged ANSI memory for an acknowledge
 * call.
 */
namespace PlayPcSdkManaged.Billing
{
    public struct AcknowledgePurchaseParams
    {
        public string PurchaseToken;
    }
}
