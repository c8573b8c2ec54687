using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using PlayPcSdkManaged.Initialization.Interop;

namespace PlayPcSdkManaged.Initialization
{
   /// <summary>
   /// Static class providing initialization for Google Play Games services.
   /// </summary>
   public static class GooglePlayInitialization
   {
      /// <summary>
      /// Static, so each InitializeAsync call replaces the handler used by every later Initialize
      /// call.
      /// </summary>
      private static IInitializationCallbacksHandler _callbacksHandler = new InitializationCallbacksHandler();

      /// <summary>
      /// Sets up and start the GServices process.
      /// This call should be used before making any other calls into the SDK.
      /// </summary>
      /// <param name="callbacksHandler">The callback handler implementation.</param>
      /// <returns>A task that resolves to the result of the initialization after the underlying 
      /// native SDK has finished processing.</returns>
      public static Task<InitializeResult> InitializeAsync(IInitializationCallbacksHandler callbacksHandler)
      {
         // The handler must be set before Initialize runs, because Initialize reads it to pass the
         // native callback.
         _callbacksHandler = callbacksHandler ?? throw new ArgumentNullException(nameof(callbacksHandler));

         TaskCompletionSource<InitializeResult> tcs = new TaskCompletionSource<InitializeResult>();
         Initialize(tcs.SetResult);

         return tcs.Task;
      }

      /// <summary>
      /// Sets up and start the GServices process.
      /// This call should be used before making any other calls into the SDK.
      /// </summary>
      /// <param name="continuation">The continuation lambda with result provided as a parameter after the underlying 
      /// native SDK has finished processing.</param>
      public static void Initialize(InitializeContinuation continuation)
      {
         // The continuation stays alive through this handle until the native callback uses it.
         GCHandle gcHandle = GCHandle.Alloc(continuation);
         InitializationInternalInterop._GooglePlayInitialize(GCHandle.ToIntPtr(gcHandle), 
            _callbacksHandler.InitializeCallback);
      }
   }
}
