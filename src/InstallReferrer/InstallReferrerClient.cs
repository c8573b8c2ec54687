using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using PlayPcSdkManaged.InstallReferrer.Interop;

namespace PlayPcSdkManaged.InstallReferrer
{
   /// <summary>
   /// Client for interacting with the Install Referrer SDK.
   /// </summary>
   public class InstallReferrerClient : IDisposable
   {
      /// <summary>
      /// Zero after Dispose; the calls below do not check it before passing it to native code.
      /// </summary>
      private IntPtr _client;
      private readonly IInstallReferrerCallbacksHandler _callbacksHandler;

      /// <summary>
      /// Initializes a new instance of the InstallReferrerClient class.
      /// </summary>
      /// <param name="callbacksHandler">The callback handler implementation.</param>
      /// <exception cref="ArgumentNullException">Thrown if callbacksHandler is null.</exception>
      public InstallReferrerClient(IInstallReferrerCallbacksHandler callbacksHandler)
      {
         _callbacksHandler = callbacksHandler ?? throw new ArgumentNullException(nameof(callbacksHandler));
         _client = InstallReferrerInterop._InstallReferrerClient_Create();
      }

      /// <summary>
      /// Releases the native client if Dispose was never called.
      /// </summary>
      ~InstallReferrerClient()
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
         // Exchanging to zero first means the destroy runs at most once, whatever the order of
         // Dispose and finalizer calls.
         var client = Interlocked.Exchange(ref _client, IntPtr.Zero);
         if (client != IntPtr.Zero)
         {
            InstallReferrerInterop._InstallReferrerClient_Destroy(client);
         }
      }

      /// <summary>
      /// Completes when the native callback invokes SetResult through the pinned continuation.
      /// </summary>
      public Task<GetInstallReferrerResult> GetInstallReferrerAsync()
      {
         var tcs = new TaskCompletionSource<GetInstallReferrerResult>();
         GetInstallReferrer(tcs.SetResult);
         return tcs.Task;
      }

      /// <summary>
      /// Pings native InstallReferrer to check for whether install referrer data is available on device.
      /// If data is available, resutls will be parsed and results provided in the callback continuation.
      /// </summary>
      /// <param name="continuation">The continuation lambda with result provided as a parameter after the underlying 
      /// native SDK has finished processing.</param>
      private void GetInstallReferrer(GetInstallReferrerContinuation continuation)
      {
         // Keeps the continuation reachable while native code holds only the pointer; the callback
         // side is responsible for freeing it.
         GCHandle gcHandle = GCHandle.Alloc(continuation);
         InstallReferrerInterop._InstallReferrerClient_GetInstallReferrer(_client, 
         GCHandle.ToIntPtr(gcHandle), _callbacksHandler.GetInstallReferrerCallback);
      }
   }
}
