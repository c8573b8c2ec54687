/*
 * Native request: a count and a pointer to an array of InteropProductId; a zero count pairs with a
 * zero pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Billing.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropQueryProductDetailsParams
    {
        public nuint ProductCount;
        public IntPtr Ids;
    }
}
