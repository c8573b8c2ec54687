/*
 * Checks the error side of result types. Reading Value on an error result throws
 * InvalidOperationException whose message names the code and the message, and a null message reads
 * back as an empty string.
 */
using System;
using PlayPcSdkManaged.Billing;
using Xunit;

namespace PlayPcSdkManaged.Tests
{
   public class ResultTests
   {
      [Fact]
      public void AnErrorResultRefusesItsValueAndNamesTheCodeAndMessage()
      {
         var result = AcknowledgePurchaseResult.Error(BillingError.ItemNotOwned, "not yours");

         var thrown = Assert.Throws<InvalidOperationException>(() => result.Value);
         Assert.Contains("ItemNotOwned", thrown.Message);
         Assert.Contains("not yours", thrown.Message);
      }

      [Fact]
      public void ANegativeCodeIsNotOk()
      {
         var result = QueryPurchasesResult.Error(BillingError.ServiceDisconnected, null);

         Assert.False(result.IsOk);
         // A null message is stored as string.Empty, so ErrorMessage can be read without a null
         // check.
         Assert.Equal(string.Empty, result.ErrorMessage);
      }
   }
}
