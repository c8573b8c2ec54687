/*
 * Product kinds; numbering starts at 1, so the default value 0 has no name.
 */
namespace PlayPcSdkManaged.Billing
{
    public enum ProductType
    {
        InApp = 1,
    }
}
