using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Initialization
{
   /// <summary>
   /// Represents the result of initialization.
   /// </summary>
   public class InitializeResult : Result<InitializationError, InitializeResultValue>
   {
      /// <summary>
      /// Private constructors route creation through Ok and Error.
      /// </summary>
      private InitializeResult(InitializeResultValue value) : base(value) { }
      private InitializeResult(InitializationError code, string errorMessage) : base(code, errorMessage) { }
      /// <summary>
      /// Creates a successful result containing the specified value.
      /// </summary>
      /// <returns>A successful InitializeResult.</returns>
      public static InitializeResult Ok()
      {
         // Success carries an empty value object, so Value is non-null on success.
         return new InitializeResult(new InitializeResultValue());
      }

      /// <summary>
      /// Creates an error result with the specified error code and message.
      /// </summary>
      /// <param name="code">The error code explaining the failure reason.</param>
      /// <param name="errorMessage">A description of the error encountered.</param>
      /// <returns>An error InitializeResult.</returns>
      public static InitializeResult Error(InitializationError code, string errorMessage)
      {
         return new InitializeResult(code, errorMessage);
      }
   }
}
