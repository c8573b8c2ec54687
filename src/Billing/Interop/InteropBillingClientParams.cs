/*
 * Native layout for client creation; the flag is marshalled as one byte rather than a four-byte
 * BOOL.
 */
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Billing.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropBillingClientParams
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool EnablePendingPurchases;
    }
}
