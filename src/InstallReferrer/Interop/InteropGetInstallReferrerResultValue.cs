/*
 * Native layout of the referrer result; field order must match the native struct.
 */
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.InstallReferrer.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropGetInstallReferrerResultValue
    {
        public string InstallReferrer;

        public long InstallTimeEpochSeconds;
    }
}
