/*
 * Maps public Integrity parameters to interop structs for native calls, and native result and
 * value structs back to public results. Each FromInternal returns an error with the native code
 * and message when the code is not Ok, and otherwise copies the value fields into a new public
 * value wrapped in an Ok result.
 */
using PlayPcSdkManaged.Integrity.Interop;

namespace PlayPcSdkManaged.Integrity
{
   public static class ModelConversionsIntegrity
   {
      public static InteropPrepareIntegrityTokenParams ToInternal(in PrepareIntegrityTokenParams paramsPublic)
      {
         return new InteropPrepareIntegrityTokenParams
         {
            CloudProjectNumber = paramsPublic.CloudProjectNumber
         };
      }

      public static InteropRequestIntegrityTokenParams ToInternal(in RequestIntegrityTokenParams paramsPublic)
      {
         // The nested token data is copied field by field into a new interop struct, together with
         // the request hash.
         return new InteropRequestIntegrityTokenParams
         {
            RequestTokenData = new InteropRequestTokenData
            {
               CloudProjectNumber = paramsPublic.RequestTokenData.CloudProjectNumber,
               WarmUpSessionId = paramsPublic.RequestTokenData.WarmUpSessionId
            },
            RequestHash = paramsPublic.RequestHash
         };
      }

      public static PrepareIntegrityTokenResult FromInternal(
         in InteropIntegrityResult resultInternal,
         in InteropPrepareIntegrityTokenResultValue resultValueInternal)
      {
         if (!resultInternal.IsOk())
         {
            return PrepareIntegrityTokenResult.Error(resultInternal.Code, resultInternal.ErrorMessage);
         }

         // The value struct is read only on success; on error it is ignored.
         var resultValue = new PrepareIntegrityTokenResultValue
         {
            RequestTokenData = new RequestTokenData
            {
               CloudProjectNumber = resultValueInternal.RequestTokenData.CloudProjectNumber,
               WarmUpSessionId = resultValueInternal.RequestTokenData.WarmUpSessionId
            }
         };

         return PrepareIntegrityTokenResult.Ok(resultValue);
      }

      public static RequestIntegrityTokenResult FromInternal(
         in InteropIntegrityResult resultInternal,
         in InteropRequestIntegrityTokenResultValue resultValueInternal)
      {
         if (!resultInternal.IsOk())
         {
            return RequestIntegrityTokenResult.Error(resultInternal.Code, resultInternal.ErrorMessage);
         }

         // A null token becomes an empty string, so a successful result never carries a null
         // TokenBytes.
         var resultValue = new RequestIntegrityTokenResultValue
         {
            TokenBytes = resultValueInternal.TokenBytes ?? string.Empty
         };

         return RequestIntegrityTokenResult.Ok(resultValue);
      }
   }
}
