/*
 * Install-referrer status: Ok is 0 and Error is 1.
 */
namespace PlayPcSdkManaged.InstallReferrer
{
    public enum InstallReferrerError
    {
        Ok,
        Error
    }
}
