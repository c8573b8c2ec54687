/*
 * Covers IntegrityClient's two-step flow, where the RequestTokenData from prepare feeds the token
 * request. Also covers a validation error from native code and what a disposed client returns.
 */
using System.Threading.Tasks;
using PlayPcSdkManaged.Integrity;
using PlayPcSdkManaged.Integrity.Interop;
using Xunit;

namespace PlayPcSdkManaged.Tests
{
   public class IntegrityTests
   {
      [Fact]
      public async Task APreparedTokenIsRequestedWithTheRequestHash()
      {
         using var client = new IntegrityClient(new IntegrityCallbacksHandler());

         // The cloud project number comes back in RequestTokenData, together with a non-empty
         // warm-up session id.
         var prepared = await client.PrepareIntegrityTokenAsync(new PrepareIntegrityTokenParams { CloudProjectNumber = 4242 });
         Assert.True(prepared.IsOk);
         var tokenData = prepared.Value.RequestTokenData;
         Assert.Equal(4242, tokenData.CloudProjectNumber);
         Assert.False(string.IsNullOrEmpty(tokenData.WarmUpSessionId));

         var token = await client.RequestIntegrityTokenAsync(new RequestIntegrityTokenParams
         {
            RequestTokenData = tokenData,
            RequestHash = "hash-of-the-request"
         });
         Assert.True(token.IsOk);
         // The token text contains the request hash, which is how this test ties the token to its
         // request.
         Assert.Contains("hash-of-the-request", token.Value.TokenBytes);
      }

      [Fact]
      public async Task ANativeErrorReachesTheCallerWithItsCodeAndMessage()
      {
         using var client = new IntegrityClient(new IntegrityCallbacksHandler());

         // Zero is rejected; the message says the number must be positive.
         var prepared = await client.PrepareIntegrityTokenAsync(new PrepareIntegrityTokenParams { CloudProjectNumber = 0 });

         Assert.Equal(IntegrityError.CloudProjectNumberIsInvalid, prepared.Code);
         Assert.Equal("The cloud project number must be positive.", prepared.ErrorMessage);
      }

      [Fact]
      public async Task ADisposedClientAnswersWithAnErrorWithoutNativeCode()
      {
         // No using block here, because the client is disposed by hand before use. Afterwards both
         // calls complete with IntegrityError.Error and a fixed message instead of throwing, even
         // with empty RequestIntegrityTokenParams.
         var client = new IntegrityClient(new IntegrityCallbacksHandler());
         client.Dispose();

         var prepared = await client.PrepareIntegrityTokenAsync(new PrepareIntegrityTokenParams { CloudProjectNumber = 1 });
         var token = await client.RequestIntegrityTokenAsync(new RequestIntegrityTokenParams());

         Assert.Equal((IntegrityError.Error, "IntegrityClient has been disposed."), (prepared.Code, prepared.ErrorMessage));
         Assert.Equal((IntegrityError.Error, "IntegrityClient has been disposed."), (token.Code, token.ErrorMessage));
      }
   }
}
