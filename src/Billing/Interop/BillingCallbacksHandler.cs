/*
 * Routes the five native billing callbacks back into managed code. Each static method gets the
 * continuation stored behind the native context pointer and frees its handle through
 * ContinuationContext.Take. It then converts the interop result and value with
 * ModelConversionsBilling.FromInternal and invokes the continuation with the managed result. The
 * properties expose these methods as interop delegates, created once per handler.
 */
using System;
using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Billing.Interop
{
   /// <summary>
   /// Hands each native billing callback back to the continuation that the BillingClient call was
   /// given.
   /// </summary>
   public class BillingCallbacksHandler : IBillingCallbacksHandler
   {
      /// <summary>
      /// One delegate instance each for the handler's lifetime, so their native thunks stay valid.
      /// </summary>
      public InteropQueryProductDetailsContinuation QueryProductDetailsCallback { get; } = OnQueryProductDetails;
      public InteropLaunchPurchaseFlowContinuation LaunchPurchaseFlowCallback { get; } = OnLaunchPurchaseFlow;
      public InteropQueryPurchasesContinuation QueryPurchasesCallback { get; } = OnQueryPurchases;
      public InteropAcknowledgePurchaseContinuation AcknowledgePurchaseCallback { get; } = OnAcknowledgePurchase;
      public InteropConsumePurchaseContinuation ConsumePurchaseCallback { get; } = OnConsumePurchase;

      /// <summary>
      /// Take frees the GCHandle, so each context must arrive here exactly once. A second callback
      /// with the same context would use a freed handle, and a missing callback leaks it.
      /// </summary>
      private static void OnQueryProductDetails(IntPtr context, InteropBillingResult result,
         InteropQueryProductDetailsResultValue resultValue)
      {
         // The type argument must match the delegate stored for this call, or the cast inside Take
         // throws InvalidCastException. The continuation runs on whichever thread the native code
         // calls back on.
         ContinuationContext.Take<QueryProductDetailsContinuation>(context)(
            ModelConversionsBilling.FromInternal(result, resultValue));
      }

      private static void OnLaunchPurchaseFlow(IntPtr context, InteropBillingResult result,
         InteropLaunchPurchaseFlowResultValue resultValue)
      {
         ContinuationContext.Take<LaunchPurchaseFlowContinuation>(context)(
            ModelConversionsBilling.FromInternal(result, resultValue));
      }

      private static void OnQueryPurchases(IntPtr context, InteropBillingResult result,
         InteropQueryPurchasesResultValue resultValue)
      {
         ContinuationContext.Take<QueryPurchasesContinuation>(context)(
            ModelConversionsBilling.FromInternal(result, resultValue));
      }

      private static void OnAcknowledgePurchase(IntPtr context, InteropBillingResult result,
         InteropAcknowledgePurchaseResultValue resultValue)
      {
         ContinuationContext.Take<AcknowledgePurchaseContinuation>(context)(
            ModelConversionsBilling.FromInternal(result, resultValue));
      }

      /// <summary>
      /// The empty value struct is still passed along, so every callback here has the same shape
      /// and goes through the same conversion.
      /// </summary>
      private static void OnConsumePurchase(IntPtr context, InteropBillingResult result,
         InteropConsumePurchaseResultValue resultValue)
      {
         ContinuationContext.Take<ConsumePurchaseContinuation>(context)(
            ModelConversionsBilling.FromInternal(result, resultValue));
      }
   }
}
