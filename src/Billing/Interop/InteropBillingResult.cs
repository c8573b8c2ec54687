using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Billing.Interop
{
   /// <summary>
   /// Represents the result of a Billing operation.
   /// </summary>
   /// <remarks>
   /// <para>This struct is used for communication between managed and native code.</para>
   /// <para>Byte alignment is expected to be the same for C# and C++.</para>
   ///
   /// Fields:
   ///
   ///<para><code>Code (4 bytes)</code></para>
   /// Corresponds to the <code>BillingError</code> enum value.
   ///
   ///<para><code>ErrorMessage (8 bytes)</code></para>
   /// Pointer to the error message string.
   /// Memory management is handled by the native code via <code>_BillingResult_Destroy()</code>.
   /// </remarks>
   [StructLayout(LayoutKind.Sequential, Pack = 8)]
   public struct InteropBillingResult
   {
      /// <summary>
      /// 4-byte code that must come first to match the native layout under Pack = 8.
      /// </summary>
      public BillingError Code;
      public string ErrorMessage;

      /// <summary>
      /// Returns true if the operation was successful.
      /// </summary>
      public bool IsOk()
      {
         // Success only for the Ok code.
         return Code == BillingError.Ok;
      }
   }
}
