/*
 * Cdecl callback signatures for the two integrity operations, each receiving the context pointer,
 * a status and a by-value result struct. The handler interface exposes one instance of each. An
 * instance passed to native code must stay referenced until native code calls it.
 */
using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Integrity.Interop
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void InteropPrepareIntegrityTokenContinuation(IntPtr context, InteropIntegrityResult result, InteropPrepareIntegrityTokenResultValue resultValue);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void InteropRequestIntegrityTokenContinuation(IntPtr context, InteropIntegrityResult result, InteropRequestIntegrityTokenResultValue resultValue);

    public interface IIntegrityCallbacksHandler
    {
        InteropPrepareIntegrityTokenContinuation PrepareIntegrityTokenCallback { get; }
        InteropRequestIntegrityTokenContinuation RequestIntegrityTokenCallback { get; }
    }
}
