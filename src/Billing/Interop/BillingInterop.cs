/*
 * Declares the billing entry points of the native SDK library, all with the cdecl convention. A
 * client handle from _BillingClient_Create is passed to each operation and finally to
 * _BillingClient_Destroy. No operation returns a value; each takes an opaque context pointer and a
 * continuation delegate whose parameters carry the status and result.
 */
using System;
using System.Runtime.InteropServices;
using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Billing.Interop
{
    internal static class BillingInterop
    {
        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr _BillingClient_Create(in InteropBillingClientParams clientParams);

        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _BillingClient_Destroy(IntPtr client);

        /// <summary>
        /// Keep the delegate referenced from managed code until native code calls it, because the
        /// function pointer handed over does not stop it from being collected.
        /// </summary>
        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _BillingClient_QueryProductDetails(IntPtr client, ref InteropQueryProductDetailsParams @params, IntPtr context, InteropQueryProductDetailsContinuation continuation);

        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _BillingClient_LaunchPurchaseFlow(IntPtr client, ref InteropLaunchPurchaseFlowParams @params, IntPtr context, InteropLaunchPurchaseFlowContinuation continuation);

        /// <summary>
        /// Takes no params struct; only the handle, context and continuation cross over.
        /// </summary>
        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _BillingClient_QueryPurchases(IntPtr client, IntPtr context, InteropQueryPurchasesContinuation continuation);

        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _BillingClient_AcknowledgePurchase(IntPtr client, ref InteropAcknowledgePurchaseParams @params, IntPtr context, InteropAcknowledgePurchaseContinuation continuation);

        [DllImport(Constants.PLAY_PC_SDK_DLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void _BillingClient_ConsumePurchase(IntPtr client, ref InteropConsumePurchaseParams @params, IntPtr context, InteropConsumePurchaseContinuation continuation);
    }
}
