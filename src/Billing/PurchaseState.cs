/*
 * Purchase states, stored directly from the native struct without translation.
 */
namespace PlayPcSdkManaged.Billing
{
    public enum PurchaseState
    {
        Unspecified = 0,
        Purchased = 1,
        Pending = 2,
    }
}
