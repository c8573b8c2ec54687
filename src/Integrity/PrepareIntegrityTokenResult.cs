using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Integrity
{
   /// <summary>
   /// Represents the result of preparing an Integrity token.
   /// </summary>
   public class PrepareIntegrityTokenResult : Result<IntegrityError, PrepareIntegrityTokenResultValue>
   {
      /// <summary>
      /// Private constructors route creation through Ok and Error.
      /// </summary>
      private PrepareIntegrityTokenResult(PrepareIntegrityTokenResultValue value) : base(value) { }
      private PrepareIntegrityTokenResult(IntegrityError code, string message) : base(code, message) { }

      /// <summary>
      /// Creates a successful result containing the specified value.
      /// </summary>
      /// <param name="value">The value to include in the result.</param>
      /// <returns>A successful PrepareIntegrityTokenResult.</returns>
      public static PrepareIntegrityTokenResult Ok(PrepareIntegrityTokenResultValue value)
      {
         return new PrepareIntegrityTokenResult(value);
      }

      /// <summary>
      /// Creates an error result with the specified error code and message.
      /// </summary>
      /// <param name="code">The error code explaining the failure reason.</param>
      /// <param name="message">A description of the error encountered.</param>
      /// <returns>An error PrepareIntegrityTokenResult.</returns>
      public static PrepareIntegrityTokenResult Error(IntegrityError code, string message)
      {
         // A null message becomes an empty string in the base Result.
         return new PrepareIntegrityTokenResult(code, message);
      }
   }
}
