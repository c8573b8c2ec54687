/*
 * Native token data, embedded by value in both prepare results and request params.
 */
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Integrity.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropRequestTokenData
    {
        public long CloudProjectNumber;

        public string WarmUpSessionId;
    }
}
