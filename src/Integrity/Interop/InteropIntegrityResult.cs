using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Integrity.Interop
{
   /// <summary>
   /// Represents the result of an Integrity operation.
   /// </summary>
   /// <remarks>
   /// <para>This struct is used for communication between managed and native code.</para>
   /// <para>Byte alignment is expected to be the same for C# and C++.</para>
   ///
   /// Fields:
   ///
   ///<para><code>Code (4 bytes)</code></para>
   /// Corresponds to the <code>IntegrityError</code> enum value.
   ///
   ///<para><code>ErrorMessage (8 bytes)</code></para>
   /// Pointer to the error message string.
   /// Memory management is handled by the native code via <code>_IntegrityResult_Destroy()</code>.
   /// 
   /// <para>Padding:</para>
   /// <para><code>4 bytes (typical)</code></para>
   /// </remarks>
   [StructLayout(LayoutKind.Sequential, Pack = 8)]
   public struct InteropIntegrityResult
   {
      /// <summary>
      /// First field, 4 bytes; with Pack = 8 the string pointer after it starts at offset 8,
      /// leaving 4 bytes of padding.
      /// </summary>
      public IntegrityError Code;
      /// <summary>
      /// Marshalled as a managed string; a null native pointer yields null.
      /// </summary>
      public string ErrorMessage;

      /// <summary>
      /// Returns true if the operation was successful.
      /// </summary>
      public bool IsOk()
      {
         // Success only for the Ok code.
         return Code == IntegrityError.Ok;
      }
   }
}
