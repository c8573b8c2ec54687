/*
 * Options for creating a billing client; ToInternal copies the one flag unchanged.
 */
namespace PlayPcSdkManaged.Billing
{
    public struct BillingClientParams
    {
        public bool EnablePendingPurchases;
    }
}
