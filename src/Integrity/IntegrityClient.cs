using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using PlayPcSdkManaged.Integrity.Interop;

namespace PlayPcSdkManaged.Integrity
{
   /// <summary>
   /// Client for interacting with the Play Integrity SDK.
   /// </summary>
   public class IntegrityClient : IDisposable
   {
      /// <summary>
      /// Set to zero once disposed; the public calls check this to report an error instead of
      /// passing a dead handle to native code.
      /// </summary>
      private IntPtr _client;
      private readonly IIntegrityCallbacksHandler _callbacksHandler;

      /// <summary>
      /// Initializes a new instance of the IntegrityClient class.
      /// </summary>
      /// <param name="callbacksHandler">The callback handler implementation.</param>
      /// <exception cref="ArgumentNullException">Thrown if callbacksHandler is null.</exception>
      /// <exception cref="InvalidOperationException">Thrown if the native client fails to allocate.</exception>
      public IntegrityClient(IIntegrityCallbacksHandler callbacksHandler)
      {
         _callbacksHandler = callbacksHandler ?? throw new ArgumentNullException(nameof(callbacksHandler));
         _client = IntegrityInterop._IntegrityClient_Create();

         // Unlike the other clients, a failed native create is turned into an exception here, so a
         // constructed IntegrityClient always starts with a live handle.
         if (_client == IntPtr.Zero)
         {
            throw new InvalidOperationException("Failed to create native IntegrityClient instance.");
         }
      }

      /// <summary>
      /// Releases the native client if the caller never disposed it.
      /// </summary>
      ~IntegrityClient()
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
         // The exchange makes disposal idempotent and safe against a concurrent finalizer: only
         // the caller that gets the non-zero handle destroys it.
         var client = Interlocked.Exchange(ref _client, IntPtr.Zero);
         if (client != IntPtr.Zero)
         {
            IntegrityInterop._IntegrityClient_Destroy(client);
         }
      }

      /// <summary>
      /// Prepares the Integrity token.
      /// </summary>
      /// <param name="params">Contains information needed in order to prepare the integrity token.</param>
      /// <returns>A task that resolves to the result of the token preparation after the underlying 
      /// native SDK has finished processing.</returns>
      public Task<PrepareIntegrityTokenResult> PrepareIntegrityTokenAsync(PrepareIntegrityTokenParams @params)
      {
         // The task completes when the native callback invokes SetResult through the continuation.
         var tcs = new TaskCompletionSource<PrepareIntegrityTokenResult>();
         PrepareIntegrityToken(@params, tcs.SetResult);
         return tcs.Task;
      }

      /// <summary>
      /// Request the integrity token and signature that Google Play will issue to the client.
      /// Integrity token then should be sent to the game's backend service.
      /// </summary>
      /// <param name="params">Contains integrity token and information which will be verified against the integrity token.</param>
      /// <returns>A task that resolves to the result of the token retrieval after the underlying 
      /// native SDK has finished processing.</returns>
      public Task<RequestIntegrityTokenResult> RequestIntegrityTokenAsync(RequestIntegrityTokenParams @params)
      {
         var tcs = new TaskCompletionSource<RequestIntegrityTokenResult>();
         RequestIntegrityToken(@params, tcs.SetResult);
         return tcs.Task;
      }

      /// <summary>
      /// Prepares the Integrity token.
      /// </summary>
      /// <param name="params">Contains information needed in order to prepare the integrity token.</param>
      /// <param name="continuation">The continuation lambda with result provided as a parameter after the underlying 
      /// native SDK has finished processing.</param>
      public void PrepareIntegrityToken(PrepareIntegrityTokenParams @params, PrepareIntegrityTokenContinuation continuation)
      {
         // After Dispose the continuation is called at once with an error result, so a pending
         // task still completes rather than hanging.
         if (_client == IntPtr.Zero)
         {
            // The null-conditional call lets a null continuation be passed without throwing in the
            // disposed case.
            continuation?.Invoke(PrepareIntegrityTokenResult.Error(IntegrityError.Error, 
                  "IntegrityClient has been disposed."));
            return;
         }

         // The handle is allocated only after the disposed check, so the early return never leaves
         // a handle allocated with no callback to free it.
         IntPtr gcHandlePointer = GCHandle.ToIntPtr(GCHandle.Alloc(continuation));
         // Converted after the handle is allocated; the converted struct is passed by readonly
         // reference to native code.
         InteropPrepareIntegrityTokenParams paramsInternal = ModelConversionsIntegrity.ToInternal(in @params);

         IntegrityInterop._IntegrityClient_PrepareIntegrityToken(_client, in paramsInternal, gcHandlePointer,
            _callbacksHandler.PrepareIntegrityTokenCallback);
      }

      /// <summary>
      /// Request the integrity token and signature that Google Play will issue to the client.
      /// Integrity token then should be sent to the game's backend service.
      /// </summary>
      /// <param name="params">Contains integrity token and information which will be verified against the integrity token.</param>
      /// <param name="continuation">The continuation lambda with result provided as a parameter after the underlying 
      /// native SDK has finished processing.</param>
      public void RequestIntegrityToken(RequestIntegrityTokenParams @params, RequestIntegrityTokenContinuation continuation)
      {
         // Same disposed guard as PrepareIntegrityToken: the continuation receives an error result
         // instead of the call reaching native code.
         if (_client == IntPtr.Zero)
         {
            continuation?.Invoke(RequestIntegrityTokenResult.Error(IntegrityError.Error, 
                  "IntegrityClient has been disposed."));
            return;
         }

         // The GCHandle pointer is what native code passes back so the callback can find this
         // continuation.
         IntPtr gcHandlePointer = GCHandle.ToIntPtr(GCHandle.Alloc(continuation));
         InteropRequestIntegrityTokenParams paramsInternal = ModelConversionsIntegrity.ToInternal(in @params);

         IntegrityInterop._IntegrityClient_RequestIntegrityToken(_client, in paramsInternal, gcHandlePointer,
            _callbacksHandler.RequestIntegrityTokenCallback);
      }
   }
}
