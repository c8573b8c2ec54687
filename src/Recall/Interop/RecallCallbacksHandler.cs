using System;
using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Recall.Interop
{
   /// <summary>
   /// Hands the native recall access callback back to the continuation that the RecallClient call
   /// was given.
   /// </summary>
   public class RecallCallbacksHandler : IRecallCallbacksHandler
   {
      /// <summary>
      /// One delegate instance for the handler's lifetime, so its native thunk stays valid.
      /// </summary>
      public InteropRequestRecallAccessContinuation RequestRecallAccessCallback { get; } = OnRequestRecallAccess;

      private static void OnRequestRecallAccess(IntPtr context, InteropGamesRecallResult result,
         InteropRequestRecallAccessResultValue resultValue)
      {
         ContinuationContext.Take<RequestRecallAccessContinuation>(context)(
            ModelConversionsRecall.FromInternal(result, resultValue));
      }
   }
}
