/*
 * Native layout of a product and its offers; the offers arrive as a pointer plus a count.
 * ModelConversionsBilling walks that pointer in steps of the offer struct's marshalled size.
 */
using System;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Billing.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropProductDetails
    {
        public string Id;

        public string Title;

        public string Name;

        public string Description;

        public IntPtr ProductOffers;
        public nuint ProductOffersCount;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct InteropProductOffer
    {
        public long PriceMicros;

        public string CurrencyCode;

        public string FormattedPrice;

        public string OfferToken;
    }
}
