/*
 * Install-referrer payload; the install time stays as raw epoch seconds in a long.
 */
namespace PlayPcSdkManaged.InstallReferrer
{
    public struct GetInstallReferrerResultValue
    {
        public string InstallReferrer;
        public long InstallTimeEpochSeconds;
    }
}
