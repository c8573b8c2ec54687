using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Billing
{
   /// <summary>
   /// Represents the result of launching a purchase flow.
   /// </summary>
   public class LaunchPurchaseFlowResult : Result<BillingError, LaunchPurchaseFlowResultValue>
   {
      /// <summary>
      /// Creation goes through Ok and Error only.
      /// </summary>
      private LaunchPurchaseFlowResult(LaunchPurchaseFlowResultValue value) : base(value) { }
      private LaunchPurchaseFlowResult(BillingError code, string errorMessage) : base(code, errorMessage) { }

      /// <summary>
      /// Creates a successful result containing the specified value.
      /// </summary>
      /// <param name="value">The value to include in the result.</param>
      /// <returns>A successful LaunchPurchaseFlowResult.</returns>
      public static LaunchPurchaseFlowResult Ok(LaunchPurchaseFlowResultValue value)
      {
         return new LaunchPurchaseFlowResult(value);
      }

      /// <summary>
      /// Creates an error result with the specified error code and message.
      /// </summary>
      /// <param name="code">The error code explaining the failure reason.</param>
      /// <param name="message">A description of the error encountered.</param>
      /// <returns>An error LaunchPurchaseFlowResult.</returns>
      public static LaunchPurchaseFlowResult Error(BillingError code, string message)
      {
         // A null message becomes an empty string in the base Result.
         return new LaunchPurchaseFlowResult(code, message);
      }
   }
}
