using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Initialization.Interop
{
   /// <summary>
   /// Represents the result of an Initialization operation.
   /// </summary>
   /// <remarks>
   /// <para>This struct is used for communication between managed and native code.</para>
   /// <para>Byte alignment is expected to be the same for C# and C++.</para>
   ///
   /// Fields:
   ///
   ///<para><code>Code (4 bytes)</code></para>
   /// Numeric code representing success or failure status.
   ///
   ///<para><code>ErrorMessage (8 bytes)</code></para>
   /// Pointer to a UTF-8 null-terminated string describing the error (if any).
   /// Memory management is handled by the native code via <code>_InitializationResult_Destroy()</code>.
   /// </remarks>
   [StructLayout(LayoutKind.Sequential, Pack = 8)]
   public struct InteropInitializationResult
   {
      /// <summary>
      /// Lower-case fields mirror the native struct and must keep this order and width for the
      /// layout to match.
      /// </summary>
      public InitializationError code;
      /// <summary>
      /// Kept as a raw pointer rather than a string, so the conversion code reads the text itself
      /// and native code keeps ownership.
      /// </summary>
      public IntPtr error_message;

      /// <summary>
      /// Returns true if the operation was successful.
      /// </summary>
      public bool IsOk()
      {
         return code == InitializationError.Ok;
      }
   }
}
