/*
 * Native request layout: embedded token data followed by the hash string; the order must match the
 * native struct.
 */
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Integrity.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropRequestIntegrityTokenParams
    {
        public InteropRequestTokenData RequestTokenData;

        public string RequestHash;
    }
}
