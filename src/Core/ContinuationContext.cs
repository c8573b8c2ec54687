using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Core
{
    internal static class ContinuationContext
    {
        /// <summary>
        /// Takes back the continuation that a client call kept alive in a GCHandle and handed to
        /// native code as the context, and frees the handle.
        /// </summary>
        internal static T Take<T>(IntPtr context) where T : Delegate
        {
            GCHandle gcHandle = GCHandle.FromIntPtr(context);
            var continuation = (T)gcHandle.Target;
            gcHandle.Free();
            return continuation;
        }
    }
}
