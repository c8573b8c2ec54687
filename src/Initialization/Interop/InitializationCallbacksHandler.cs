using System;
using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Initialization.Interop
{
   /// <summary>
   /// Hands the native initialize callback back to the continuation that Initialize was given.
   /// </summary>
   public class InitializationCallbacksHandler : IInitializationCallbacksHandler
   {
      /// <summary>
      /// One delegate instance for the handler's lifetime, so its native thunk stays valid.
      /// </summary>
      public InteropInitializeContinuation InitializeCallback { get; } = OnInitialize;

      private static void OnInitialize(IntPtr context, InteropInitializationResult result,
         InteropInitializeResultValue resultValue)
      {
         ContinuationContext.Take<InitializeContinuation>(context)(
            ModelConversionsInitialization.FromInternal(result, resultValue));
      }
   }
}
