/*
 * Runs the library's features in a fixed order from the command line and prints every outcome:
 * initialization, then billing, integrity, install referrer and recall. Each client is built with
 * its callbacks handler and disposed by its using block before the next one starts. Main reads
 * args[0] as the cloud project number and args[1] as the request hash, and passes every later
 * argument to UseBilling as an in-app product id. UseBilling queries those products, buys the
 * first offer and lists purchases, then acknowledges and consumes the first purchase. Results go
 * through Describe, and success values are read only after IsOk is checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PlayPcSdkManaged.Billing;
using PlayPcSdkManaged.Billing.Interop;
using PlayPcSdkManaged.Initialization;
using PlayPcSdkManaged.Initialization.Interop;
using PlayPcSdkManaged.InstallReferrer;
using PlayPcSdkManaged.InstallReferrer.Interop;
using PlayPcSdkManaged.Integrity;
using PlayPcSdkManaged.Integrity.Interop;
using PlayPcSdkManaged.Recall;
using PlayPcSdkManaged.Recall.Interop;

namespace PlayPcSdkManaged.Example
{
   /// <summary>
   /// Does what a game does with the library: initializes, then uses billing, integrity, install
   /// referrer and recall, printing each result.
   /// Usage: &lt;cloudProjectNumber&gt; &lt;requestHash&gt; &lt;productId&gt;...
   /// </summary>
   public static class Program
   {
      public static async Task<int> Main(string[] args)
      {
         // Only two arguments are required, so with none after them billing runs with an empty
         // product list. Exit code 2 marks a usage error; Main returns 0 even when library calls
         // fail, because failures are only printed.
         if (args.Length < 2)
         {
            Console.Error.WriteLine("usage: <cloudProjectNumber> <requestHash> <productId>...");
            return 2;
         }

         // The initialization result is printed but never checked, so the clients below are
         // created whatever it reports.
         var initialized = await GooglePlayInitialization.InitializeAsync(new InitializationCallbacksHandler());
         // This line prints directly rather than through Describe, so the message appears as ''
         // even when there is none.
         Console.WriteLine($"Initialize: IsOk={initialized.IsOk} Code={initialized.Code} ErrorMessage='{initialized.ErrorMessage}'");

         using (var billing = new BillingClient(new BillingCallbacksHandler(),
            new BillingClientParams { EnablePendingPurchases = true }))
         {
            await UseBilling(billing, args.Skip(2));
         }

         using (var integrity = new IntegrityClient(new IntegrityCallbacksHandler()))
         {
            // long.Parse throws on a non-numeric or out-of-range first argument, and the exception
            // leaves Main instead of the usage exit code.
            var prepared = await integrity.PrepareIntegrityTokenAsync(
               new PrepareIntegrityTokenParams { CloudProjectNumber = long.Parse(args[0]) });
            Console.WriteLine($"PrepareIntegrityToken: {Describe(prepared.Code, prepared.ErrorMessage)}" + (prepared.IsOk
               ? $" CloudProjectNumber={prepared.Value.RequestTokenData.CloudProjectNumber} WarmUpSessionId={prepared.Value.RequestTokenData.WarmUpSessionId}"
               : ""));
            if (prepared.IsOk)
            {
               // The request reuses the RequestTokenData from the prepare step, so a token is
               // requested only after a successful prepare.
               var token = await integrity.RequestIntegrityTokenAsync(new RequestIntegrityTokenParams
               {
                  RequestTokenData = prepared.Value.RequestTokenData,
                  RequestHash = args[1]
               });
               Console.WriteLine($"RequestIntegrityToken: {Describe(token.Code, token.ErrorMessage)}" +
                  (token.IsOk ? $" Token={token.Value.TokenBytes}" : ""));
            }
         }

         using (var installReferrer = new InstallReferrerClient(new InstallReferrerCallbacksHandler()))
         {
            var referrer = await installReferrer.GetInstallReferrerAsync();
            // InstallTimeEpochSeconds is read as seconds since the Unix epoch and printed in the
            // "u" format. FromUnixTimeSeconds throws ArgumentOutOfRangeException for values
            // outside the range DateTimeOffset can hold.
            Console.WriteLine($"GetInstallReferrer: {Describe(referrer.Code, referrer.ErrorMessage)}" + (referrer.IsOk
               ? $" InstallReferrer={referrer.Value.InstallReferrer} InstallTime={DateTimeOffset.FromUnixTimeSeconds(referrer.Value.InstallTimeEpochSeconds):u}"
               : ""));
         }

         using (var recall = new RecallClient(new RecallCallbacksHandler()))
         {
            var access = await recall.RequestRecallAccessAsync();
            Console.WriteLine($"RequestRecallAccess: {Describe(access.Code, access.ErrorMessage)}" +
               (access.IsOk ? $" RecallSessionId={access.Value.RecallSessionId}" : ""));
         }
         return 0;
      }

      /// <summary>
      /// The steps stop early. Nothing after the product query runs if it fails, and acknowledge
      /// and consume run only when the purchase query succeeds and returns at least one purchase.
      /// </summary>
      private static async Task UseBilling(BillingClient billing, IEnumerable<string> productIds)
      {
         // Every id is queried as an in-app product.
         var details = await billing.QueryProductDetailsAsync(new QueryProductDetailsParams
         {
            ProductIds = productIds.Select(id => new ProductId { Id = id, ProductType = ProductType.InApp }).ToList()
         });
         Console.WriteLine($"QueryProductDetails: {Describe(details.Code, details.ErrorMessage)}");
         if (!details.IsOk)
         {
            return;
         }
         foreach (var product in details.Value.ProductDetailsList)
         {
            Console.WriteLine($"  {product.Id}: {product.Title} / {product.Name} / {product.Description}");
            foreach (var offer in product.ProductOffers)
            {
               Console.WriteLine($"    offer {offer.OfferToken}: {offer.FormattedPrice} ({offer.PriceMicros} micros {offer.CurrencyCode})");
            }
         }

         // Only an offer with a non-null OfferToken starts a purchase flow, and it always buys a
         // quantity of one.
         var firstOffer = details.Value.ProductDetailsList.SelectMany(product => product.ProductOffers).FirstOrDefault();
         if (firstOffer.OfferToken != null)
         {
            var launched = await billing.LaunchPurchaseFlowAsync(new LaunchPurchaseFlowParams
            {
               OfferToken = firstOffer.OfferToken,
               Quantity = 1
            });
            Console.WriteLine($"LaunchPurchaseFlow: {Describe(launched.Code, launched.ErrorMessage)}");
            if (launched.IsOk)
            {
               Print(launched.Value.ProductPurchaseDetails);
            }
         }

         // This list comes from a separate query, not from the launch result, so the first entry
         // acknowledged and consumed below need not be the purchase just launched.
         var purchases = await billing.QueryPurchasesAsync();
         Console.WriteLine($"QueryPurchases: {Describe(purchases.Code, purchases.ErrorMessage)}");
         if (!purchases.IsOk || purchases.Value.ProductPurchaseDetails.Count == 0)
         {
            return;
         }
         purchases.Value.ProductPurchaseDetails.ForEach(Print);

         // The same token is acknowledged and then consumed. Neither result stops the other, so
         // consume still runs when acknowledge fails, for example with ItemNotOwned on a pending
         // purchase.
         string token = purchases.Value.ProductPurchaseDetails[0].PurchaseToken;
         var acknowledged = await billing.AcknowledgePurchaseAsync(new AcknowledgePurchaseParams { PurchaseToken = token });
         Console.WriteLine($"AcknowledgePurchase: {Describe(acknowledged.Code, acknowledged.ErrorMessage)}");
         var consumed = await billing.ConsumePurchaseAsync(new ConsumePurchaseParams { PurchaseToken = token });
         Console.WriteLine($"ConsumePurchase: {Describe(consumed.Code, consumed.ErrorMessage)}");
      }

      private static void Print(ProductPurchaseDetails purchase)
      {
         Console.WriteLine($"  {purchase.ProductId}: {purchase.PurchaseState} Acknowledged={purchase.IsAcknowledged} " +
            $"Quantity={purchase.Quantity} OrderId={purchase.OrderId} Token={purchase.PurchaseToken} " +
            $"Time={purchase.PurchaseTime:u} Package={purchase.PackageName}");
      }

      /// <summary>
      /// The enum constraint lets any module's error type print by name. A null or empty message
      /// gives just "Code=ItemNotOwned"; a message of "not yours" gives "Code=ItemNotOwned
      /// ErrorMessage='not yours'".
      /// </summary>
      private static string Describe<TError>(TError code, string errorMessage) where TError : Enum
      {
         return string.IsNullOrEmpty(errorMessage) ? $"Code={code}" : $"Code={code} ErrorMessage='{errorMessage}'";
      }
   }
}
