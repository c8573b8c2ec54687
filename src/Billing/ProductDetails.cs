/*
 * Managed copies of a product and its offers, built by ModelConversionsBilling; ProductOffers is
 * always a list there, empty when no offers came back.
 */
using System.Collections.Generic;

namespace PlayPcSdkManaged.Billing
{
    public struct ProductDetails
    {
        public string Id;
        public string Title;
        public string Name;
        public string Description;
        public List<ProductOffer> ProductOffers;
    }

    public struct ProductOffer
    {
        public long PriceMicros;
        public string CurrencyCode;
        public string FormattedPrice;
        public string OfferToken;
    }
}
