/*
 * Callback type that receives the outcome of an acknowledge-purchase request.
 */
namespace PlayPcSdkManaged.Billing
{
    public delegate void AcknowledgePurchaseContinuation(AcknowledgePurchaseResult result);
}
