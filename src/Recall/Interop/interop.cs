/*
 * Cdecl callback signature for recall-access results, and a handler interface exposing one
 * instance to pass as the continuation.
 */
using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Recall.Interop
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void InteropRequestRecallAccessContinuation(IntPtr context, InteropGamesRecallResult result, InteropRequestRecallAccessResultValue resultValue);

    public interface IRecallCallbacksHandler
    {
        InteropRequestRecallAccessContinuation RequestRecallAccessCallback { get; }
    }
}
