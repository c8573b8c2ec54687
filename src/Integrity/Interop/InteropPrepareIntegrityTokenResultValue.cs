/*
 * Native prepare result, embedding the same token data struct that request params embed.
 */
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Integrity.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropPrepareIntegrityTokenResultValue
    {
        public InteropRequestTokenData RequestTokenData;
    }
}
