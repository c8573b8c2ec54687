/*
 * Exercises BillingClient against the native play_pc_sdk library loaded into the test process. The
 * constructor gives each test a fresh client after pointing the native environment at the product
 * catalogue, and xUnit disposes the client after the test. The tests check three things: product
 * lookup drops an unknown id; a pending purchase cannot be acknowledged; and a paid purchase
 * becomes acknowledged, then leaves the purchase list once consumed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using PlayPcSdkManaged.Billing;
using PlayPcSdkManaged.Billing.Interop;
using Xunit;

namespace PlayPcSdkManaged.Tests
{
   /// <summary>
   /// One class, so that its tests run one at a time: the stand-in's purchases and paid state
   /// belong to the process. Its collection keeps other tests' setenv from running beside it.
   /// </summary>
   [Collection("NativeEnvironment")]
   public class BillingTests : IDisposable
   {
      /// <summary>
      /// Sets a process-wide switch in the native library. While it is non-zero, launched purchases
      /// come back as Purchased rather than Pending.
      /// </summary>
      [DllImport("play_pc_sdk")]
      private static extern void _PlayPcSdkStub_SetPurchasesPaid(int paid);

      private readonly BillingClient _client;

      public BillingTests()
      {
         // The catalogue path is set before the client is built, and products.tsv is looked up
         // next to the test assembly in AppContext.BaseDirectory.
         NativeEnvironment.Set("PLAY_PC_SDK_PRODUCTS", Path.Combine(AppContext.BaseDirectory, "products.tsv"));
         _client = new BillingClient(new BillingCallbacksHandler(), new BillingClientParams { EnablePendingPurchases = true });
      }

      public void Dispose()
      {
         _client.Dispose();
      }

      [Fact]
      public async Task QueryProductDetailsGivesTheKnownProductsWithTheirOffers()
      {
         var result = await _client.QueryProductDetailsAsync(new QueryProductDetailsParams
         {
            ProductIds = new List<ProductId>
            {
               new ProductId { Id = "shield", ProductType = ProductType.InApp },
               new ProductId { Id = "unknown", ProductType = ProductType.InApp },
               new ProductId { Id = "sword", ProductType = ProductType.InApp },
            }
         });

         Assert.True(result.IsOk);
         var products = result.Value.ProductDetailsList;
         // The answer keeps the request's order with the unknown id left out, so products[0] is
         // the shield and products[1] the sword.
         Assert.Equal(new[] { "shield", "sword" }, products.Select(p => p.Id));
         Assert.Equal(("Oak Shield", "Shield", "A round oak shield."), (products[0].Title, products[0].Name, products[0].Description));
         var offer = Assert.Single(products[1].ProductOffers);
         // PriceMicros is the price times one million: 2500000 micros is 2.50 in USD, which
         // matches the formatted "$2.50".
         Assert.Equal((2500000L, "USD", "$2.50", "offer-sword"),
            (offer.PriceMicros, offer.CurrencyCode, offer.FormattedPrice, offer.OfferToken));
      }

      [Fact]
      public async Task AnUnpaidPurchaseIsPendingAndNotOwned()
      {
         var launched = await _client.LaunchPurchaseFlowAsync(new LaunchPurchaseFlowParams { OfferToken = "offer-sword", Quantity = 1 });

         Assert.True(launched.IsOk);
         var purchase = launched.Value.ProductPurchaseDetails;
         // With the paid switch off, the purchase is Pending but is still listed by
         // QueryPurchases. Acknowledging it fails with ItemNotOwned, so a pending purchase counts
         // as not owned.
         Assert.Equal(PurchaseState.Pending, purchase.PurchaseState);
         var purchases = await _client.QueryPurchasesAsync();
         Assert.Contains(purchases.Value.ProductPurchaseDetails, p => p.PurchaseToken == purchase.PurchaseToken);
         var acknowledged = await _client.AcknowledgePurchaseAsync(new AcknowledgePurchaseParams { PurchaseToken = purchase.PurchaseToken });
         Assert.Equal(BillingError.ItemNotOwned, acknowledged.Code);
      }

      [Fact]
      public async Task APaidPurchaseIsAcknowledgedThenConsumed()
      {
         // The switch is reset in finally, so a failed launch cannot leave later tests in this
         // process with paid purchases. The launch result is checked only after the reset.
         _PlayPcSdkStub_SetPurchasesPaid(1);
         LaunchPurchaseFlowResult launched;
         // Both time bounds are whole seconds, one taken before the launch and one at the
         // assertion, so PurchaseTime must fall within that window.
         var before = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
         try
         {
            launched = await _client.LaunchPurchaseFlowAsync(new LaunchPurchaseFlowParams
            {
               OfferToken = "offer-shield",
               Quantity = 3,
               ObfuscatedAccountId = "account-7",
               ObfuscatedProfileId = "profile-9"
            });
         }
         finally
         {
            _PlayPcSdkStub_SetPurchasesPaid(0);
         }

         Assert.True(launched.IsOk);
         var purchase = launched.Value.ProductPurchaseDetails;
         Assert.Equal(("shield", PurchaseState.Purchased, false, 3L, "account-7", "profile-9"),
            (purchase.ProductId, purchase.PurchaseState, purchase.IsAcknowledged, purchase.Quantity,
             purchase.ObfuscatedAccountId, purchase.ObfuscatedProfileId));
         Assert.InRange(purchase.PurchaseTime.ToUnixTimeSeconds(), before, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
         // SignedData must contain the token as a JSON property, which ties the signed payload to
         // this purchase.
         Assert.Contains("\"purchaseToken\":\"" + purchase.PurchaseToken + "\"", purchase.SignedData);

         var token = purchase.PurchaseToken;
         var acknowledged = await _client.AcknowledgePurchaseAsync(new AcknowledgePurchaseParams { PurchaseToken = token });
         Assert.True(acknowledged.IsOk);
         var purchases = await _client.QueryPurchasesAsync();
         // Single also requires the token to appear exactly once in the list.
         Assert.True(purchases.Value.ProductPurchaseDetails.Single(p => p.PurchaseToken == token).IsAcknowledged);

         var consumed = await _client.ConsumePurchaseAsync(new ConsumePurchaseParams { PurchaseToken = token });
         Assert.True(consumed.IsOk);
         purchases = await _client.QueryPurchasesAsync();
         // A consumed purchase no longer appears among the queried purchases.
         Assert.DoesNotContain(purchases.Value.ProductPurchaseDetails, p => p.PurchaseToken == token);
      }
   }
}
