/*
 * Translates billing data between the public structs and their native layouts. ToInternal
 * overloads build the structs that the BillingInterop calls take. Three of them allocate unmanaged
 * memory and return its pointer through an out parameter, which the caller owns and releases with
 * FreeHGlobal once the native call is done. FromInternal overloads handle continuation results. A
 * non-Ok result becomes an Error result carrying its code and message; otherwise native arrays are
 * copied element by element into managed lists, so nothing refers to native memory afterward.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PlayPcSdkManaged.Billing.Interop
{
    public static class ModelConversionsBilling
    {
        /// <summary>
        /// Plain field copy; no unmanaged memory is involved.
        /// </summary>
        public static InteropBillingClientParams ToInternal(BillingClientParams clientParams)
        {
            return new InteropBillingClientParams
            {
                EnablePendingPurchases = clientParams.EnablePendingPurchases
            };
        }

        /// <summary>
        /// Lays the ids out as one contiguous native array of InteropProductId. A null or empty
        /// ProductIds gives a count of 0 and a zero pointer, and nothing is allocated.
        /// </summary>
        public static InteropQueryProductDetailsParams ToInternal(QueryProductDetailsParams @params, out IntPtr idsPtr)
        {
            var internalParams = new InteropQueryProductDetailsParams();

            int count = @params.ProductIds?.Count ?? 0;
            internalParams.ProductCount = (nuint)count;

            idsPtr = IntPtr.Zero;
            if (count > 0)
            {
                // SizeOf gives the marshalled size, not the managed one. In a 64-bit process a
                // string pointer plus the enum, padded to 8, makes 16 bytes, so three ids take 48
                // bytes and entry 2 starts at offset 32.
                int structSize = Marshal.SizeOf<InteropProductId>();
                idsPtr = Marshal.AllocHGlobal(count * structSize);

                for (int i = 0; i < count; i++)
                {
                    var productId = @params.ProductIds[i];
                    var interopProduct = new InteropProductId
                    {
                        Id = productId.Id,
                        ProductType = productId.ProductType
                    };
                    // fDeleteOld is false because the freshly allocated block holds no earlier
                    // structure to release; each Id string is marshalled into a separate native
                    // allocation that the entry points to.
                    Marshal.StructureToPtr(interopProduct, IntPtr.Add(idsPtr, i * structSize), false);
                }
            }

            // idsPtr is still zero here when count is 0, so Ids and ProductCount agree.
            internalParams.Ids = idsPtr;

            return internalParams;
        }

        /// <summary>
        /// The strings stay managed here; the marshaller converts them when the struct is passed by
        /// ref to _BillingClient_LaunchPurchaseFlow.
        /// </summary>
        public static InteropLaunchPurchaseFlowParams ToInternal(LaunchPurchaseFlowParams @params)
        {
            return new InteropLaunchPurchaseFlowParams
            {
                OfferToken = @params.OfferToken,
                ObfuscatedAccountId = @params.ObfuscatedAccountId,
                ObfuscatedProfileId = @params.ObfuscatedProfileId,
                IsOfferPersonalized = @params.IsOfferPersonalized,
                Quantity = @params.Quantity
            };
        }

        /// <summary>
        /// StringToHGlobalAnsi copies the token into unmanaged ANSI memory, or yields a zero
        /// pointer for a null token; tokenPtr belongs to the caller, who must free it with
        /// FreeHGlobal.
        /// </summary>
        public static InteropAcknowledgePurchaseParams ToInternal(AcknowledgePurchaseParams @params, out IntPtr tokenPtr)
        {
            tokenPtr = Marshal.StringToHGlobalAnsi(@params.PurchaseToken);
            return new InteropAcknowledgePurchaseParams
            {
                PurchaseToken = tokenPtr
            };
        }

        /// <summary>
        /// Same ownership rule as the acknowledge overload: tokenPtr is unmanaged memory that
        /// belongs to the caller.
        /// </summary>
        public static InteropConsumePurchaseParams ToInternal(ConsumePurchaseParams @params, out IntPtr tokenPtr)
        {
            tokenPtr = Marshal.StringToHGlobalAnsi(@params.PurchaseToken);
            return new InteropConsumePurchaseParams
            {
                PurchaseToken = tokenPtr
            };
        }

        /// <summary>
        /// Checks the status first; an error result carries only code and message, with no list.
        /// </summary>
        public static QueryProductDetailsResult FromInternal(in InteropBillingResult result, in InteropQueryProductDetailsResultValue resultValue)
        {
            if (!result.IsOk())
            {
                return QueryProductDetailsResult.Error(result.Code, result.ErrorMessage);
            }

            var managedList = new List<ProductDetails>();

            // The native count is narrowed to int. A count of 0 skips the loop, and the pointer is
            // never read.
            var count = (int)resultValue.ProductDetailsCount;
            for (int i = 0; i < count; i++)
            {
                // The offset is an int, so arrays over two gigabytes would wrap. Each element is
                // copied into managed memory; the native array is not kept, so nothing here
                // depends on it outliving the callback.
                var internalDetails = Marshal.PtrToStructure<InteropProductDetails>(IntPtr.Add(resultValue.ProductDetails, i * Marshal.SizeOf<InteropProductDetails>()));
                managedList.Add(FromInternal(internalDetails));
            }

            return QueryProductDetailsResult.Ok(new QueryProductDetailsResultValue
            {
                ProductDetailsList = managedList
            });
        }

        /// <summary>
        /// On failure resultValue is ignored. On success its one embedded purchase is converted,
        /// with no array to walk.
        /// </summary>
        public static LaunchPurchaseFlowResult FromInternal(in InteropBillingResult result, in InteropLaunchPurchaseFlowResultValue resultValue)
        {
            if (result.IsOk())
            {
                return LaunchPurchaseFlowResult.Ok(new LaunchPurchaseFlowResultValue
                {
                    ProductPurchaseDetails = FromInternal(resultValue.ProductPurchaseDetails)
                });
            }

            return LaunchPurchaseFlowResult.Error(result.Code, result.ErrorMessage);
        }

        /// <summary>
        /// Same pattern as the product query: check the status first, then walk
        /// ProductPurchaseDetailsCount entries in steps of the marshalled struct size.
        /// </summary>
        public static QueryPurchasesResult FromInternal(in InteropBillingResult result, in InteropQueryPurchasesResultValue resultValue)
        {
            if (!result.IsOk())
            {
                return QueryPurchasesResult.Error(result.Code, result.ErrorMessage);
            }

            var managedList = new List<ProductPurchaseDetails>();

            var count = (int)resultValue.ProductPurchaseDetailsCount;
            for (int i = 0; i < count; i++)
            {
                var internalDetails = Marshal.PtrToStructure<InteropProductPurchaseDetails>(IntPtr.Add(resultValue.ProductPurchaseDetails, i * Marshal.SizeOf<InteropProductPurchaseDetails>()));
                managedList.Add(FromInternal(internalDetails));
            }

            return QueryPurchasesResult.Ok(new QueryPurchasesResultValue
            {
                ProductPurchaseDetails = managedList
            });
        }

        /// <summary>
        /// An acknowledgement carries no payload, so only the status decides between Ok and Error.
        /// </summary>
        public static AcknowledgePurchaseResult FromInternal(in InteropBillingResult result, in InteropAcknowledgePurchaseResultValue val)
        {
            if (result.IsOk())
            {
                return AcknowledgePurchaseResult.Ok();
            }

            return AcknowledgePurchaseResult.Error(result.Code, result.ErrorMessage);
        }

        /// <summary>
        /// As with acknowledge, the outcome depends only on result.
        /// </summary>
        public static ConsumePurchaseResult FromInternal(in InteropBillingResult result, in InteropConsumePurchaseResultValue val)
        {
            if (result.IsOk())
            {
                return ConsumePurchaseResult.Ok();
            }

            return ConsumePurchaseResult.Error(result.Code, result.ErrorMessage);
        }

        /// <summary>
        /// Nested walk: each product's offers are read from their own pointer and count, in steps
        /// of SizeOf&lt;InteropProductOffer&gt;. Zero offers gives an empty list, not null.
        /// </summary>
        private static ProductDetails FromInternal(in InteropProductDetails detailsInternal)
        {
            var productOffers = new List<ProductOffer>();

            var offersCount = (int)detailsInternal.ProductOffersCount;
            for (int i = 0; i < offersCount; i++)
            {
                var internalOffer = Marshal.PtrToStructure<InteropProductOffer>(IntPtr.Add(detailsInternal.ProductOffers, i * Marshal.SizeOf<InteropProductOffer>()));

                productOffers.Add(new ProductOffer
                {
                    PriceMicros = internalOffer.PriceMicros,
                    CurrencyCode = internalOffer.CurrencyCode,
                    FormattedPrice = internalOffer.FormattedPrice,
                    OfferToken = internalOffer.OfferToken
                });
            }

            return new ProductDetails
            {
                Id = detailsInternal.Id,
                Title = detailsInternal.Title,
                Name = detailsInternal.Name,
                Description = detailsInternal.Description,
                ProductOffers = productOffers
            };
        }

        /// <summary>
        /// FromUnixTimeSeconds turns the raw seconds into a DateTimeOffset with zero offset, so
        /// 86400 becomes one day after the epoch. Values outside the DateTimeOffset range make it
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        private static ProductPurchaseDetails FromInternal(in InteropProductPurchaseDetails detailsInternal)
        {
            return new ProductPurchaseDetails
            {
                ProductId = detailsInternal.ProductId,
                PurchaseToken = detailsInternal.PurchaseToken,
                PurchaseState = detailsInternal.PurchaseState,
                IsAcknowledged = detailsInternal.IsAcknowledged,
                Quantity = detailsInternal.Quantity,
                OrderId = detailsInternal.OrderId,
                ObfuscatedAccountId = detailsInternal.ObfuscatedAccountId,
                ObfuscatedProfileId = detailsInternal.ObfuscatedProfileId,
                PurchaseTime = DateTimeOffset.FromUnixTimeSeconds(detailsInternal.PurchaseTimeEpochSeconds),
                PackageName = detailsInternal.PackageName,
                Signature = detailsInternal.Signature,
                SignedData = detailsInternal.SignedData
            };
        }
    }
}
