/*
 * Native initialization entry point. Unlike the client calls it needs no handle, only an opaque
 * context pointer and a cdecl continuation delegate.
 */
using System;
using System.Runtime.InteropServices;
using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Initialization.Interop
{
    internal static class InitializationInternalInterop
    {
        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _GooglePlayInitialize(IntPtr context, InteropInitializeContinuation continuation);
    }
}
