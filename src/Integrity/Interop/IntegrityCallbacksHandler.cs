using System;
using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Integrity.Interop
{
   /// <summary>
   /// Hands each native integrity callback back to the continuation that the IntegrityClient call
   /// was given.
   /// </summary>
   public class IntegrityCallbacksHandler : IIntegrityCallbacksHandler
   {
      /// <summary>
      /// One delegate instance each for the handler's lifetime, so their native thunks stay valid.
      /// </summary>
      public InteropPrepareIntegrityTokenContinuation PrepareIntegrityTokenCallback { get; } = OnPrepareIntegrityToken;
      public InteropRequestIntegrityTokenContinuation RequestIntegrityTokenCallback { get; } = OnRequestIntegrityToken;

      private static void OnPrepareIntegrityToken(IntPtr context, InteropIntegrityResult result,
         InteropPrepareIntegrityTokenResultValue resultValue)
      {
         ContinuationContext.Take<PrepareIntegrityTokenContinuation>(context)(
            ModelConversionsIntegrity.FromInternal(result, resultValue));
      }

      private static void OnRequestIntegrityToken(IntPtr context, InteropIntegrityResult result,
         InteropRequestIntegrityTokenResultValue resultValue)
      {
         ContinuationContext.Take<RequestIntegrityTokenContinuation>(context)(
            ModelConversionsIntegrity.FromInternal(result, resultValue));
      }
   }
}
