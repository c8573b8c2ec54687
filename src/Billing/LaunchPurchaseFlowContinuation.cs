/*
 * Callback type that receives the outcome of launching a purchase flow.
 */
namespace PlayPcSdkManaged.Billing
{
    public delegate void LaunchPurchaseFlowContinuation(LaunchPurchaseFlowResult result);
}
