/*
 * Native reply: a count and a pointer to that many InteropProductDetails, copied out during
 * conversion.
 */
using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Billing.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropQueryProductDetailsResultValue
    {
        public nuint ProductDetailsCount;
        public IntPtr ProductDetails;
    }
}
