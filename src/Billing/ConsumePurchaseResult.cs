using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Billing
{
   /// <summary>
   /// Represents the result of consuming a purchase.
   /// </summary>
   public class ConsumePurchaseResult : Result<BillingError, ConsumePurchaseResultValue>
   {
      /// <summary>
      /// Private constructors route creation through Ok and Error.
      /// </summary>
      private ConsumePurchaseResult(ConsumePurchaseResultValue value) : base(value) { }
      private ConsumePurchaseResult(BillingError code, string errorMessage) : base(code, errorMessage) { }

      /// <summary>
      /// Creates a successful result containing the specified value.
      /// </summary>
      /// <returns>A successful ConsumePurchaseResult.</returns>
      public static ConsumePurchaseResult Ok()
      {
         // Success carries an empty value object.
         return new ConsumePurchaseResult(new ConsumePurchaseResultValue());
      }

      /// <summary>
      /// Creates an error result with the specified error code and message.
      /// </summary>
      /// <param name="code">The error code explaining the failure reason.</param>
      /// <param name="message">A description of the error encountered.</param>
      /// <returns>An error ConsumePurchaseResult.</returns>
      public static ConsumePurchaseResult Error(BillingError code, string message)
      {
         return new ConsumePurchaseResult(code, message);
      }
   }
}
