/*
 * Callback type that receives the outcome of a consume-purchase request.
 */
namespace PlayPcSdkManaged.Billing
{
    public delegate void ConsumePurchaseContinuation(ConsumePurchaseResult result);
}
