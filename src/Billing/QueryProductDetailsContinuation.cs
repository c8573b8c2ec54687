/*
 * Callback type that receives the outcome of a product-details query.
 */
namespace PlayPcSdkManaged.Billing
{
    public delegate void QueryProductDetailsContinuation(QueryProductDetailsResult result);
}
