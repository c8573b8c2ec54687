/*
 * Converts the native install referrer result and value structs into the managed
 * GetInstallReferrerResult that the callbacks handler passes to its continuation.
 */
namespace PlayPcSdkManaged.InstallReferrer.Interop
{
    public static class ModelConversionsInstallReferrer
    {
        public static GetInstallReferrerResult FromInternal(in InteropInstallReferrerResult result, in InteropGetInstallReferrerResultValue resultValue)
        {
            // On failure the value struct is never read; only the code and message go on.
            if (!result.IsOk())
            {
                return GetInstallReferrerResult.Error(result.Code, result.ErrorMessage);
            }

            return GetInstallReferrerResult.Ok(new GetInstallReferrerResultValue
            {
                InstallReferrer = resultValue.InstallReferrer,
                InstallTimeEpochSeconds = resultValue.InstallTimeEpochSeconds
            });
        }
    }
}
