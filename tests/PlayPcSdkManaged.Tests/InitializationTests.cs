/*
 * Checks GooglePlayInitialization in both forms: the callback form without a handler and the
 * awaited form with one. Also checks that InitializeAsync rejects a null handler and that a native
 * error converts to a managed result without losing its code or message.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using PlayPcSdkManaged.Initialization;
using PlayPcSdkManaged.Initialization.Interop;
using Xunit;

namespace PlayPcSdkManaged.Tests
{
   public class InitializationTests
   {
      /// <summary>
      /// Initialize runs first: InitializeAsync would set the handler that Initialize alone must
      /// find without it, and no other test sets it.
      /// </summary>
      [Fact]
      public async Task InitializeAloneAndInitializeAsyncBothSucceed()
      {
         InitializeResult received = null;
         // received is checked right after this call without waiting, so the callback must have
         // run by the time Initialize returns.
         GooglePlayInitialization.Initialize(result => received = result);

         Assert.NotNull(received);
         Assert.True(received.IsOk);

         var result = await GooglePlayInitialization.InitializeAsync(new InitializationCallbacksHandler());
         Assert.True(result.IsOk);
         Assert.NotNull(result.Value);
      }

      [Fact]
      public async Task InitializeAsyncRejectsANullHandler()
      {
         await Assert.ThrowsAsync<ArgumentNullException>(() => GooglePlayInitialization.InitializeAsync(null));
      }

      [Fact]
      public void AnErrorFromNativeCodeKeepsItsCodeAndMessage()
      {
         // The message is put in unmanaged memory as an ANSI string, the form native code passes.
         // It is freed only after the assertions have read the converted message.
         IntPtr message = Marshal.StringToHGlobalAnsi("runtime missing");
         try
         {
            var result = ModelConversionsInitialization.FromInternal(
               new InteropInitializationResult { code = InitializationError.SdkRuntimeUnavailable, error_message = message },
               new InteropInitializeResultValue());

            Assert.False(result.IsOk);
            Assert.Equal(InitializationError.SdkRuntimeUnavailable, result.Code);
            Assert.Equal("runtime missing", result.ErrorMessage);
         }
         finally
         {
            Marshal.FreeHGlobal(message);
         }
      }
   }
}
