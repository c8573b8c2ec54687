/*
 * Turns a native initialization result into an InitializeResult: an error carrying the native code
 * and message, otherwise Ok.
 */
using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Initialization.Interop
{
   public static class ModelConversionsInitialization
   {
      public static InitializeResult FromInternal(InteropInitializationResult result, InteropInitializeResultValue resultValue)
      {
         // A null pointer yields an empty message.
         string errorMessage = result.error_message != IntPtr.Zero ? Marshal.PtrToStringUTF8(result.error_message) : string.Empty;
         if (!result.IsOk())
         {
            return InitializeResult.Error(result.code, errorMessage);
         }

         return InitializeResult.Ok();
      }
  
   }
}
