using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Recall.Interop
{
   /// <summary>
   /// Represents the result of a Games Recall operation.
   /// </summary>
   /// <remarks>
   /// <para>This struct is used for communication between managed and native code.</para>
   /// <para>Byte alignment is expected to be the same for C# and C++.</para>
   ///
   /// Fields:
   ///
   ///<para><code>Code (4 bytes)</code></para>
   /// Corresponds to the <code>GamesRecallError</code> enum value.
   ///
   ///<para><code>ErrorMessage (8 bytes)</code></para>
   /// Pointer to the error message string.
   /// Memory management is handled by the native code via <code>_GamesRecallResult_Destroy()</code>.
   /// </remarks>
   [StructLayout(LayoutKind.Sequential, Pack = 8)]
   public struct InteropGamesRecallResult
   {
      /// <summary>
      /// Must stay the first field and 4 bytes wide to match the native layout with Pack = 8.
      /// </summary>
      public GamesRecallError Code;
      /// <summary>
      /// Marshalled as a string by the runtime; a null native pointer arrives as null.
      /// </summary>
      public string ErrorMessage;

      /// <summary>
      /// Returns true if the operation was successful.
      /// </summary>
      public bool IsOk()
      {
         // Only the Ok code counts as success; every other code is a failure.
         return Code == GamesRecallError.Ok;
      }
   }
}
