/*
 * Callback type that receives the outcome of a purchases query.
 */
namespace PlayPcSdkManaged.Billing
{
    public delegate void QueryPurchasesContinuation(QueryPurchasesResult result);
}
