/*
 * Native layout for an acknowledge call; the token is a caller-owned ANSI pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Billing.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropAcknowledgePurchaseParams
    {
        public IntPtr PurchaseToken;
    }
}
