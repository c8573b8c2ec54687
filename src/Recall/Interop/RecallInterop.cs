/*
 * Native recall entry points, all cdecl. A handle from _GamesRecallClient_Create goes to the
 * access request and finally to _GamesRecallClient_Destroy. The request takes only the handle, an
 * opaque context pointer and a continuation delegate, which must stay referenced until native code
 * calls it.
 */
using System;
using System.Runtime.InteropServices;
using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Recall.Interop
{
    internal static class RecallInterop
    {
        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr _GamesRecallClient_Create();

        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _GamesRecallClient_Destroy(IntPtr client);


        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _GamesRecallClient_RequestRecallAccess(IntPtr client, IntPtr context, InteropRequestRecallAccessContinuation continuation);
    }
}
