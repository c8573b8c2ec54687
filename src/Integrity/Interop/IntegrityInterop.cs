/*
 * Native integrity entry points, all cdecl, working on a handle from _IntegrityClient_Create that
 * _IntegrityClient_Destroy ends. Both token calls pass their params struct by read-only reference,
 * plus an opaque context pointer and a continuation delegate. The request params embed the same
 * InteropRequestTokenData shape that the prepare result returns.
 */
using System;
using System.Runtime.InteropServices;
using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Integrity.Interop
{
    internal static class IntegrityInterop
    {
        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr _IntegrityClient_Create();

        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _IntegrityClient_Destroy(IntPtr client);


        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _IntegrityClient_PrepareIntegrityToken(IntPtr client, in InteropPrepareIntegrityTokenParams paramsInternal, IntPtr context, InteropPrepareIntegrityTokenContinuation continuation);

        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _IntegrityClient_RequestIntegrityToken(IntPtr client, in InteropRequestIntegrityTokenParams paramsInternal, IntPtr context, InteropRequestIntegrityTokenContinuation continuation);
    }
}
