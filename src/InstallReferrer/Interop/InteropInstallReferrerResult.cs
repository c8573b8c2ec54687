using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.InstallReferrer.Interop
{
   /// <summary>
   /// Represents the result of an InstallReferrer operation.
   /// </summary>
   /// <remarks>
   /// <para>This struct is used for communication between managed and native code.</para>
   /// <para>Byte alignment is expected to be the same for C# and C++.</para>
   ///
   /// Fields:
   ///
   ///<para><code>Code (4 bytes)</code></para>
   /// Corresponds to the <code>InstallReferrerError</code> enum value.
   ///
   ///<para><code>ErrorMessage (8 bytes)</code></para>
   /// Pointer to the error message string.
   /// Memory management is handled by the native code via <code>_InstallReferrerResult_Destroy()</code>.
   /// 
   /// <para>Padding:</para>
   /// <para><code>4 bytes (typical)</code></para>
   /// </remarks>
   [StructLayout(LayoutKind.Sequential, Pack = 8)]
   public struct InteropInstallReferrerResult
   {
      /// <summary>
      /// 4-byte code followed by 4 bytes of padding so the string pointer sits at offset 8 under
      /// Pack = 8.
      /// </summary>
      public InstallReferrerError Code;
      public string ErrorMessage;

      /// <summary>
      /// Returns true if the operation was successful.
      /// </summary>
      public bool IsOk()
      {
         // Only the Ok code means success.
         return Code == InstallReferrerError.Ok;
      }
   }
}
