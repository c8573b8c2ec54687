/*
 * Billing status codes; the unnumbered members run from 0 to 8, so values 9 to 11 have no name.
 */
namespace PlayPcSdkManaged.Billing
{
    public enum BillingError
    {
        Ok,
        UserCanceled,
        ServiceUnavailable,
        BillingUnavailable,
        ItemUnavailable,
        DeveloperError,
        Error,
        ItemAlreadyOwned,
        ItemNotOwned,
        NetworkError = 12,
        ServiceDisconnected = -1,
    }
}
