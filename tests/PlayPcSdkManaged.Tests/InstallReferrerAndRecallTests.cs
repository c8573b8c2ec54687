/*
 * Reads install referrer data and recall access through their clients. The referrer and install
 * time are supplied as variables in the native environment.
 */
using System.Threading.Tasks;
using PlayPcSdkManaged.InstallReferrer;
using PlayPcSdkManaged.InstallReferrer.Interop;
using PlayPcSdkManaged.Recall;
using PlayPcSdkManaged.Recall.Interop;
using Xunit;

namespace PlayPcSdkManaged.Tests
{
   /// <summary>
   /// Shares a collection with the billing tests, so that no setenv runs beside a native getenv.
   /// </summary>
   [Collection("NativeEnvironment")]
   public class InstallReferrerAndRecallTests
   {
      [Fact]
      public async Task TheInstallReferrerComesWithItsTimeOrAnErrorWhenThereIsNone()
      {
         using var client = new InstallReferrerClient(new InstallReferrerCallbacksHandler());
         // The variables are changed between calls on the same client, so each call reads them
         // again. With both unset, the call fails with the generic Error code and a fixed message.
         NativeEnvironment.Set("PLAY_PC_SDK_INSTALL_REFERRER", "utm_source=store");
         NativeEnvironment.Set("PLAY_PC_SDK_INSTALL_TIME", "1700000000");
         var found = await client.GetInstallReferrerAsync();
         Assert.True(found.IsOk);
         Assert.Equal(("utm_source=store", 1700000000L), (found.Value.InstallReferrer, found.Value.InstallTimeEpochSeconds));

         NativeEnvironment.Set("PLAY_PC_SDK_INSTALL_REFERRER", null);
         NativeEnvironment.Set("PLAY_PC_SDK_INSTALL_TIME", null);
         var missing = await client.GetInstallReferrerAsync();
         Assert.Equal((InstallReferrerError.Error, "No install referrer is available."), (missing.Code, missing.ErrorMessage));
      }

      [Fact]
      public async Task RecallAccessGivesASessionId()
      {
         using var client = new RecallClient(new RecallCallbacksHandler());

         var result = await client.RequestRecallAccessAsync();

         Assert.True(result.IsOk);
         Assert.False(string.IsNullOrEmpty(result.Value.RecallSessionId));
      }
   }
}
