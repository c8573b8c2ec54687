using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Billing
{
   /// <summary>
   /// Represents the result of querying purchases.
   /// </summary>
   public class QueryPurchasesResult : Result<BillingError, QueryPurchasesResultValue>
   {
      /// <summary>
      /// Creation goes through Ok and Error only.
      /// </summary>
      private QueryPurchasesResult(QueryPurchasesResultValue value) : base(value) { }
      private QueryPurchasesResult(BillingError code, string errorMessage) : base(code, errorMessage) { }

      /// <summary>
      /// Creates a successful result containing the specified value.
      /// </summary>
      /// <param name="value">The value to include in the result.</param>
      /// <returns>A successful QueryPurchasesResult.</returns>
      public static QueryPurchasesResult Ok(QueryPurchasesResultValue value)
      {
         return new QueryPurchasesResult(value);
      }

      /// <summary>
      /// Creates an error result with the specified error code and message.
      /// </summary>
      /// <param name="code">The error code explaining the failure reason.</param>
      /// <param name="message">A description of the error encountered.</param>
      /// <returns>An error QueryPurchasesResult.</returns>
      public static QueryPurchasesResult Error(BillingError code, string message)
      {
         // A null message becomes an empty string in the base Result.
         return new QueryPurchasesResult(code, message);
      }
   }
}
