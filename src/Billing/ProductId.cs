/*
 * Names one product for a details query; it is copied into an InteropProductId entry.
 */
namespace PlayPcSdkManaged.Billing
{
    public struct ProductId
    {
        public string Id;
        public ProductType ProductType;
    }
}
