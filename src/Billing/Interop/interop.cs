/*
 * Declares the cdecl callback signatures that native billing code invokes. Each receives the
 * context pointer, a status and a by-value result struct. An interface exposes one instance of
 * each.
 */
using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Billing.Interop
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void InteropQueryProductDetailsContinuation(IntPtr context, InteropBillingResult result, InteropQueryProductDetailsResultValue resultValue);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void InteropLaunchPurchaseFlowContinuation(IntPtr context, InteropBillingResult result, InteropLaunchPurchaseFlowResultValue resultValue);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void InteropQueryPurchasesContinuation(IntPtr context, InteropBillingResult result, InteropQueryPurchasesResultValue resultValue);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void InteropAcknowledgePurchaseContinuation(IntPtr context, InteropBillingResult result, InteropAcknowledgePurchaseResultValue resultValue);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void InteropConsumePurchaseContinuation(IntPtr context, InteropBillingResult result, InteropConsumePurchaseResultValue resultValue);

    /// <summary>
    /// The native side does not keep a delegate alive, so each instance a property returns must
    /// stay referenced from managed code until native code has called it.
    /// </summary>
    public interface IBillingCallbacksHandler
    {
        InteropQueryProductDetailsContinuation QueryProductDetailsCallback { get; }
        InteropLaunchPurchaseFlowContinuation LaunchPurchaseFlowCallback { get; }
        InteropQueryPurchasesContinuation QueryPurchasesCallback { get; }
        InteropAcknowledgePurchaseContinuation AcknowledgePurchaseCallback { get; }
        InteropConsumePurchaseContinuation ConsumePurchaseCallback { get; }
    }
}
