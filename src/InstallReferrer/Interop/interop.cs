/*
 * Cdecl callback signature for install-referrer results, and a handler interface exposing one
 * instance to pass as the continuation.
 */
using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.InstallReferrer.Interop
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void InteropGetInstallReferrerContinuation(IntPtr context, InteropInstallReferrerResult result, InteropGetInstallReferrerResultValue resultValue);

    public interface IInstallReferrerCallbacksHandler
    {
        InteropGetInstallReferrerContinuation GetInstallReferrerCallback { get; }
    }
}
