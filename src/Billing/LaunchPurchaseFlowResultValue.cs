/*
 * Successful purchase-flow payload: the one purchase converted from the native result.
 */
namespace PlayPcSdkManaged.Billing
{
    public struct LaunchPurchaseFlowResultValue
    {
        public ProductPurchaseDetails ProductPurchaseDetails;
    }
}
