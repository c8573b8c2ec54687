/*
 * Callback type that receives the outcome of an install-referrer request.
 */
namespace PlayPcSdkManaged.InstallReferrer
{
    public delegate void GetInstallReferrerContinuation(GetInstallReferrerResult result);
}
