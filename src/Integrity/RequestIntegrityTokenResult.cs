using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Integrity
{
   /// <summary>
   /// Represents the result of requesting a verification for an integrity token.
   /// </summary>
   public class RequestIntegrityTokenResult : Result<IntegrityError, RequestIntegrityTokenResultValue>
   {
      /// <summary>
      /// Private constructors route creation through Ok and Error so code and value stay
      /// consistent.
      /// </summary>
      private RequestIntegrityTokenResult(RequestIntegrityTokenResultValue value) : base(value) { }
      private RequestIntegrityTokenResult(IntegrityError code, string message) : base(code, message) { }

      /// <summary>
      /// Creates a successful result containing the specified value.
      /// </summary>
      /// <param name="value">The value to include in the result.</param>
      /// <returns>A successful RequestIntegrityTokenResult.</returns>
      public static RequestIntegrityTokenResult Ok(RequestIntegrityTokenResultValue value)
      {
         return new RequestIntegrityTokenResult(value);
      }

      /// <summary>
      /// Creates an error result with the specified error code and message.
      /// </summary>
      /// <param name="code">The error code explaining the failure reason.</param>
      /// <param name="message">A description of the error encountered.</param>
      /// <returns>An error RequestIntegrityTokenResult.</returns>
      public static RequestIntegrityTokenResult Error(IntegrityError code, string message)
      {
         // Error results throw from Value; callers should check IsOk first.
         return new RequestIntegrityTokenResult(code, message);
      }
   }
}
