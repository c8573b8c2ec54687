/*
 * Native install-referrer entry points, all cdecl. _InstallReferrerClient_Create returns a handle
 * that the query takes and that _InstallReferrerClient_Destroy ends. The query takes no params
 * struct, only the handle, an opaque context pointer and a continuation delegate, which must stay
 * referenced until native code calls it.
 */
using System;
using System.Runtime.InteropServices;
using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.InstallReferrer.Interop
{
    internal static class InstallReferrerInterop
    {
        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr _InstallReferrerClient_Create();

        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _InstallReferrerClient_Destroy(IntPtr client);


        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _InstallReferrerClient_GetInstallReferrer(IntPtr client, IntPtr context, InteropGetInstallReferrerContinuation continuation);
    }
}
