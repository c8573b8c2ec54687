using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using PlayPcSdkManaged.Billing.Interop;

namespace PlayPcSdkManaged.Billing
{
   /// <summary>
   /// Client for interacting with the Billing SDK.
   /// </summary>
   public class BillingClient : IDisposable
   {
      /// <summary>
      /// Zero after Dispose; the billing calls do not check it before using it.
      /// </summary>
      private IntPtr _client;
      private readonly IBillingCallbacksHandler _callbacksHandler;

      /// <summary>
      /// Initializes a new instance of the BillingClient class.
      /// Builds a new BillingClient.
      /// </summary>
      /// <param name="callbacksHandler">The callback handler implementation.</param>
      /// <param name="clientParams">Parameters provided to Billing Client.</param>
      /// <exception cref="ArgumentNullException">Thrown if callbacksHandler is null.</exception>
      public BillingClient(IBillingCallbacksHandler callbacksHandler, BillingClientParams clientParams)
      {
         // Validated before the native create so a null handler never leaves a native client
         // allocated.
         _callbacksHandler = callbacksHandler ?? throw new ArgumentNullException(nameof(callbacksHandler));

         // The converted params are passed by readonly reference to the native create.
         InteropBillingClientParams paramsInternal = ModelConversionsBilling.ToInternal(clientParams);
         _client = BillingInterop._BillingClient_Create(in paramsInternal);
      }

      ~BillingClient()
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
         // Only the caller that gets the non-zero handle destroys it, so repeated or concurrent
         // disposal destroys once.
         var client = Interlocked.Exchange(ref _client, IntPtr.Zero);
         if (client != IntPtr.Zero)
         {
            BillingInterop._BillingClient_Destroy(client);
         }
      }

      /// <summary>
      /// Trigger a query flow to get details of products. Query result will provide details about product,
      /// response from product query.
      /// </summary>
      /// <param name="params">Contains information needed for product details query to be parsed.</param>
      /// <returns>A task that resolves to the result of the query product details after the underlying 
      /// native SDK has finished processing.</returns>
      public Task<QueryProductDetailsResult> QueryProductDetailsAsync(QueryProductDetailsParams @params)
      {
         // Completes when the native callback invokes SetResult.
         var tcs = new TaskCompletionSource<QueryProductDetailsResult>();
         QueryProductDetails(@params, tcs.SetResult);
         return tcs.Task;
      }

      /// <summary>
      /// Trigger a query flow to launch purchase flow with debug details.
      /// </summary>
      /// <param name="params">Contains information needed in order to launch purchase flow.</param>
      /// <returns>A task that resolves to the result of the launch purchase flow after the underlying 
      /// native SDK has finished processing.</returns>
      public Task<LaunchPurchaseFlowResult> LaunchPurchaseFlowAsync(LaunchPurchaseFlowParams @params)
      {
         var tcs = new TaskCompletionSource<LaunchPurchaseFlowResult>();
         LaunchPurchaseFlow(@params, tcs.SetResult);
         return tcs.Task;
      }

      /// <summary>
      /// Trigger a query flow to get all the purchases and retrieve pending purchases with debug details.
      /// </summary>
      /// <returns>A task that resolves to the result of the query purchases after the underlying 
      /// native SDK has finished processing.</returns>
      public Task<QueryPurchasesResult> QueryPurchasesAsync()
      {
         var tcs = new TaskCompletionSource<QueryPurchasesResult>();
         QueryPurchases(tcs.SetResult);
         return tcs.Task;
      }

      /// <summary>
      /// Trigger a query flow to acknowledge a purchase from Google Play.
      /// Once client receives a non-acknowledged product purchase, that product needs to be acknowledged to Google Play
      /// so that user can be charged for it. After the acknowledgment, Google Play ends its purchase flow for that product.
      /// Note that it is mandatory to acknowledge that a product purchase is delivered. If not, product will be refunded
      /// automatically after 3 days after the purchase.
      /// Client Id can also be acknowledged by the game's backend service with Android Play Billing SDK.
      /// [https://developer.android.com/google/play/billing/integrate#process].
      /// </summary>
      /// <param name="params">Contains information needed in order to process an AcknowledgePurchase.</param>
      /// <returns>A task that resolves to the result of the acknowledge purchase after the underlying 
      /// native SDK has finished processing.</returns>
      public Task<AcknowledgePurchaseResult> AcknowledgePurchaseAsync(AcknowledgePurchaseParams @params)
      {
         var tcs = new TaskCompletionSource<AcknowledgePurchaseResult>();
         AcknowledgePurchase(@params, tcs.SetResult);
         return tcs.Task;
      }

      /// <summary>
      /// Trigger a query flow to consume a purchase.
      /// Once client finished giving the entitlement to the user, it's the game's responsibility to consume a purchase.
      /// This will build up a consume external call to the game's backend service to correctly record or revoke
      /// the user's purchased item.
      /// </summary>
      /// <param name="params">Contains information needed in order to consume a purchase.</param>
      /// <returns>A task that resolves to the result of the consumed purchase after the underlying 
      /// native SDK has finished processing.</returns>
      public Task<ConsumePurchaseResult> ConsumePurchaseAsync(ConsumePurchaseParams @params)
      {
         var tcs = new TaskCompletionSource<ConsumePurchaseResult>();
         ConsumePurchase(@params, tcs.SetResult);
         return tcs.Task;
      }


      /// <summary>
      /// Trigger a query flow to get details of products. Query result will provide details about product,
      /// response from product query.
      /// </summary>
      /// <param name="params">Contains information needed in order to query product details.</param>
      /// <param name="continuation">The continuation lambda with result provided as a parameter after the underlying 
      /// native SDK has finished processing.</param>
      public void QueryProductDetails(QueryProductDetailsParams @params,
          QueryProductDetailsContinuation continuation)
      {
         // Conversion allocates unmanaged memory for the product ids and returns it through
         // idsPtr for this method to free.
         var paramsInternal = ModelConversionsBilling.ToInternal(@params, out IntPtr idsPtr);
         // Allocated after conversion; native code passes the pointer back so the callback can
         // find the continuation.
         GCHandle gcHandle = GCHandle.Alloc(continuation);

         try
         {
            BillingInterop._BillingClient_QueryProductDetails(_client, ref paramsInternal,
               GCHandle.ToIntPtr(gcHandle), _callbacksHandler.QueryProductDetailsCallback);
         }
         finally
         {
            // Freed as soon as the native call returns, so native code must copy the product ids
            // during the call and not keep the pointer.
            Marshal.FreeHGlobal(idsPtr);
         }
      }

      /// <summary>
      /// Trigger a query flow to launch purchase flow with debug details.
      /// </summary>
      /// <param name="params">Contains information needed in order to launch purchase flow.</param>
      /// <param name="continuation">The continuation lambda with result provided as a parameter after the underlying 
      /// native SDK has finished processing.</param>
      public void LaunchPurchaseFlow(LaunchPurchaseFlowParams @params,
          LaunchPurchaseFlowContinuation continuation)
      {
         // No unmanaged buffer is produced here, so there is nothing to free after the call.
         var paramsInternal = ModelConversionsBilling.ToInternal(@params);
         GCHandle gcHandle = GCHandle.Alloc(continuation);
         BillingInterop._BillingClient_LaunchPurchaseFlow(_client, ref paramsInternal, GCHandle.ToIntPtr(gcHandle),
            _callbacksHandler.LaunchPurchaseFlowCallback);
      }

      /// <summary>
      /// Trigger a query flow to get all the purchases and retrieve pending purchases with debug details.
      /// </summary>
      /// <param name="continuation">The continuation lambda with result provided as a parameter after the underlying 
      /// native SDK has finished processing.</param>
      public void QueryPurchases(QueryPurchasesContinuation continuation)
      {
         // Kept alive until the callback runs and frees it.
         GCHandle gcHandle = GCHandle.Alloc(continuation);
         BillingInterop._BillingClient_QueryPurchases(_client, GCHandle.ToIntPtr(gcHandle),
            _callbacksHandler.QueryPurchasesCallback);
      }

      /// <summary>
      /// Trigger a query flow to acknowledge a purchase from Google Play.
      /// Once client receives a non-acknowledged product purchase, that product needs to be acknowledged to Google Play
      /// so that user can be charged for it. After the acknowledgment, Google Play ends its purchase flow for that product.
      /// Note that it is mandatory to acknowledge that a product purchase is delivered. If not, product will be refunded
      /// automatically after 3 days after the purchase.
      /// Client Id can also be acknowledged by the game's backend service with Android Play Billing SDK.
      /// [https://developer.android.com/google/play/billing/integrate#process].
      /// </summary>
      /// <param name="params">Contains information needed in order to process an AcknowledgePurchase.</param>
      /// <param name="continuation">The continuation lambda with result provided as a parameter after the underlying 
      /// native SDK has finished processing.</param>
      public void AcknowledgePurchase(AcknowledgePurchaseParams @params,
          AcknowledgePurchaseContinuation continuation)
      {
         // The purchase token buffer is allocated by the conversion and owned by this method.
         var paramsInternal = ModelConversionsBilling.ToInternal(@params, out IntPtr tokenPtr);
         GCHandle gcHandle = GCHandle.Alloc(continuation);
         try
         {
            BillingInterop._BillingClient_AcknowledgePurchase(_client, ref paramsInternal,
               GCHandle.ToIntPtr(gcHandle), _callbacksHandler.AcknowledgePurchaseCallback);
         }
         finally
         {
            // Released right after the native call, even if it throws; native code may not use the
            // buffer after returning.
            Marshal.FreeHGlobal(tokenPtr);
         }
      }

      /// <summary>
      /// Trigger a query flow to consume a purchase.
      /// Once client finished giving the entitlement to the user, it's the game's responsibility to consume a purchase.
      /// This will build up a consume external call to the game's backend service to correctly record or revoke
      /// the user's purchased item.
      /// </summary>
      /// <param name="params">Contains information needed in order to consume a purchase.</param>
      /// <param name="continuation">The continuation lambda with result provided as a parameter after the underlying 
      /// native SDK has finished processing.</param>
      public void ConsumePurchase(ConsumePurchaseParams @params, ConsumePurchaseContinuation continuation)
      {
         // As with acknowledge, the conversion hands back an unmanaged buffer that this method
         // frees.
         var paramsInternal = ModelConversionsBilling.ToInternal(@params, out IntPtr tokenPtr);
         GCHandle gcHandle = GCHandle.Alloc(continuation);
         try
         {
            BillingInterop._BillingClient_ConsumePurchase(_client, ref paramsInternal, GCHandle.ToIntPtr(gcHandle),
               _callbacksHandler.ConsumePurchaseCallback);
         }
         finally
         {
            // Freed on every path once the native call returns.
            Marshal.FreeHGlobal(tokenPtr);
         }
      }
   }
}
