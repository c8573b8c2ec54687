using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.InstallReferrer
{
   /// <summary>
   /// Represents the result of querying install referrer with value.
   /// </summary>
   public class GetInstallReferrerResult : Result<InstallReferrerError, GetInstallReferrerResultValue>
   {
      /// <summary>
      /// Creation goes through Ok and Error only.
      /// </summary>
      private GetInstallReferrerResult(GetInstallReferrerResultValue value) : base(value) { }
      private GetInstallReferrerResult(InstallReferrerError code, string errorMessage) : base(code, errorMessage) { }

      /// <summary>
      /// Creates a successful result containing the specified value.
      /// </summary>
      /// <param name="value">The value to include in the result.</param>
      /// <returns>A successful GetInstallReferrerResult.</returns>
      public static GetInstallReferrerResult Ok(GetInstallReferrerResultValue value)
      {
         return new GetInstallReferrerResult(value);
      }

      /// <summary>
      /// Creates an error result with the specified error code and message.
      /// </summary>
      /// <param name="code">The error code explaining the failure reason.</param>
      /// <param name="message">A description of the error encountered.</param>
      /// <returns>An error GetInstallReferrerResult.</returns>
      public static GetInstallReferrerResult Error(InstallReferrerError code, string message)
      {
         // A null message becomes an empty string in the base Result.
         return new GetInstallReferrerResult(code, message);
      }
   }
}
