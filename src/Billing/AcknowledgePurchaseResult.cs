using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Billing
{
   /// <summary>
   /// Represents the result of acknowledging a purchase.
   /// </summary>
   public class AcknowledgePurchaseResult : Result<BillingError, AcknowledgePurchaseResultValue>
   {
      /// <summary>
      /// Private constructors route creation through Ok and Error.
      /// </summary>
      private AcknowledgePurchaseResult(AcknowledgePurchaseResultValue value) : base(value) { }
      private AcknowledgePurchaseResult(BillingError code, string errorMessage) : base(code, errorMessage) { }

      /// <summary>
      /// Creates a successful result containing the specified value.
      /// </summary>
      /// <returns>A successful AcknowledgePurchaseResult.</returns>
      public static AcknowledgePurchaseResult Ok()
      {
         // Success carries an empty value object rather than null.
         return new AcknowledgePurchaseResult(new AcknowledgePurchaseResultValue());
      }

      /// <summary>
      /// Creates an error result with the specified error code and message.
      /// </summary>
      /// <param name="code">The error code explaining the failure reason.</param>
      /// <param name="message">A description of the error encountered.</param>
      /// <returns>An error AcknowledgePurchaseResult.</returns>
      public static AcknowledgePurchaseResult Error(BillingError code, string message)
      {
         return new AcknowledgePurchaseResult(code, message);
      }
   }
}
