using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using PlayPcSdkManaged.Recall.Interop;

namespace PlayPcSdkManaged.Recall
{
   /// <summary>
   /// Owns one native recall client handle, created in the constructor and released exactly once by
   /// whichever of Dispose or the finalizer runs first.
   /// </summary>
   public class RecallClient : IDisposable
   {
      private IntPtr _client;
      private readonly IRecallCallbacksHandler _callbacksHandler;

      /// <summary>
      /// Initializes a new instance of the RecallClient class.
      /// </summary>
      /// <param name="callbacksHandler">The callback handler implementation.</param>
      /// <exception cref="ArgumentNullException">Thrown if callbacksHandler is null.</exception>
      public RecallClient(IRecallCallbacksHandler callbacksHandler)
      {
         _callbacksHandler = callbacksHandler ?? throw new ArgumentNullException(nameof(callbacksHandler));
         _client = RecallInterop._GamesRecallClient_Create();
      }

      /// <summary>
      /// Runs only if Dispose was never called, so the native client is still released when the
      /// object is collected.
      /// </summary>
      ~RecallClient()
      {
         Dispose(false);
      }

      /// <summary>
      /// Releases the resources used by this client.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(bool disposing)
      {
         // Swapping the handle to zero before destroying it means a second Dispose, or a Dispose
         // racing the finalizer, sees zero and skips the destroy.
         var client = Interlocked.Exchange(ref _client, IntPtr.Zero);
         if (client != IntPtr.Zero)
         {
            RecallInterop._GamesRecallClient_Destroy(client);
         }
      }

      /// <summary>
      /// Requests recall access.
      /// </summary>
      /// <returns>A task that resolves to the result of the recall access request after the underlying 
      /// native SDK has finished processing.</returns>
      public Task<RequestRecallAccessResult> RequestRecallAccessAsync()
      {
         // The native callback completes this task through SetResult, so the task stays pending
         // until the native SDK reports back.
         var tcs = new TaskCompletionSource<RequestRecallAccessResult>();
         RequestRecallAccess(tcs.SetResult);
         return tcs.Task;
      }

      /// <summary>
      /// Requests recall access.
      /// Once this function successfully resolves, future calls in the current session will be able to use the Recall API
      /// and read the previously saved session information. If the function resolves with any other error, future calls resolve with
      /// the same error.
      ///
      /// In order to successfully retrieve data on this session, there must be a previously uploaded sessionID/sessionData that was
      /// not marked as unrecallable in a previous session. If this conditions are not met, the function resolves properly but the session
      /// data will return a RecallAccessKind_NotAvailable.
      /// </summary>
      /// <param name="continuation">The continuation lambda with result provided as a parameter after the underlying 
      /// native SDK has finished processing.</param>
      private void RequestRecallAccess(RequestRecallAccessContinuation continuation)
      {
         // The handle keeps the continuation alive while native code holds only its pointer;
         // nothing here frees it, so the callback side owns that step.
         GCHandle gcHandle = GCHandle.Alloc(continuation);
         RecallInterop._GamesRecallClient_RequestRecallAccess(_client, GCHandle.ToIntPtr(gcHandle), _callbacksHandler.RequestRecallAccessCallback);
      }
   }
}
