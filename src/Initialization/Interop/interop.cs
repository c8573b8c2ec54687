/*
 * Cdecl signature for the native initialization callback, plus an interface exposing one instance,
 * which must stay referenced until native code calls it.
 */
using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Initialization.Interop
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void InteropInitializeContinuation(IntPtr context, InteropInitializationResult result, InteropInitializeResultValue resultValue);

    public interface IInitializationCallbacksHandler
    {
        InteropInitializeContinuation InitializeCallback { get; }
    }
}
