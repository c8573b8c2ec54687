/*
 * Integrity status codes, numbered 0 to 8 in declared order, with Ok as 0.
 */
namespace PlayPcSdkManaged.Integrity
{
    public enum IntegrityError
    {
        Ok,
        Error,
        CloudProjectNumberIsInvalid,
        RequestHashTooLong,
        NoValidPreparedTokenFound,
        NetworkError,
        TooManyRequests,
        ClientTransientError,
        SdkRuntimeUpdateRequired
    }
}
