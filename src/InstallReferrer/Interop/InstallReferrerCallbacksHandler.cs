using System;
using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.InstallReferrer.Interop
{
   /// <summary>
   /// Hands the native install referrer callback back to the continuation that the
   /// InstallReferrerClient call was given.
   /// </summary>
   public class InstallReferrerCallbacksHandler : IInstallReferrerCallbacksHandler
   {
      /// <summary>
      /// One delegate instance for the handler's lifetime, so its native thunk stays valid.
      /// </summary>
      public InteropGetInstallReferrerContinuation GetInstallReferrerCallback { get; } = OnGetInstallReferrer;

      private static void OnGetInstallReferrer(IntPtr context, InteropInstallReferrerResult result,
         InteropGetInstallReferrerResultValue resultValue)
      {
         ContinuationContext.Take<GetInstallReferrerContinuation>(context)(
            ModelConversionsInstallReferrer.FromInternal(result, resultValue));
      }
   }
}
