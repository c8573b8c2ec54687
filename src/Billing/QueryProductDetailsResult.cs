using PlayPcSdkManaged.Core;

namespace PlayPcSdkManaged.Billing
{
   /// <summary>
   /// Represents the result of querying product details.
   /// </summary>
    public class QueryProductDetailsResult : Result<BillingError, QueryProductDetailsResultValue>
    {
        /// <summary>
        /// Private constructors route creation through Ok and Error.
        /// </summary>
        private QueryProductDetailsResult(QueryProductDetailsResultValue value) : base(value) { }
        private QueryProductDetailsResult(BillingError code, string errorMessage) : base(code, errorMessage) { }

        /// <summary>
        /// Creates a successful result containing the specified value.
        /// </summary>
        /// <param name="value">The value to include in the result.</param>
        /// <returns>A successful QueryProductDetailsResult.</returns>
        public static QueryProductDetailsResult Ok(QueryProductDetailsResultValue value)
        {
            return new QueryProductDetailsResult(value);
        }

        /// <summary>
        /// Creates an error result with the specified error code and message.
        /// </summary>
        /// <param name="code">The error code explaining the failure reason.</param>
        /// <param name="message">A description of the error encountered.</param>
        /// <returns>An error QueryProductDetailsResult.</returns>
        public static QueryProductDetailsResult Error(BillingError code, string message)
        {
            // Error results throw from Value, so callers should check IsOk first.
            return new QueryProductDetailsResult(code, message);
        }
    }
}
