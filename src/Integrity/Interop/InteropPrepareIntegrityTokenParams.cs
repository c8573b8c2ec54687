/*
 * Native layout of a prepare request: a single 64-bit project number.
 */
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Integrity.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropPrepareIntegrityTokenParams
    {
        public long CloudProjectNumber;
    }
}
