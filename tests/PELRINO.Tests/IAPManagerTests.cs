/*
 * Checks the sample scene's IAPManager: its start-up call with the inspector fields set by
 * Program.CreateScene, loading product info sent as JSON, starting purchases, and the lines logged
 * for purchase results.
 */
using Host;
using Xunit;

namespace PELRINO.Tests
{
    public class IAPManagerTests : SceneTest
    {
        private const string IAP = "Android: com.velriria.iapcn.IAPManager.";
        /// <summary>
        /// The two products give the same fields once as JSON strings and once as numbers, for
        /// example purchaseType "1" and 2, so the test covers both forms.
        /// </summary>
        private const string Products = "IAPManager ReciverPurchaseInfo [{\"testProduct\":\"true\",\"purchaseType\":\"1\",\"purchaseItemName\":\"gold\",\"purchaseContent\":\"100 gold\",\"purchaseTotalPrice\":\"1.99\",\"purchaseRealPrice\":0.99,\"sequence\":1},"
            + "{\"testProduct\":\"false\",\"purchaseType\":2,\"purchaseItemName\":\"no_ads\",\"purchaseContent\":\"No ads\",\"purchaseTotalPrice\":4.99,\"purchaseRealPrice\":\"4.99\",\"sequence\":\"2\"}]";

        public IAPManagerTests()
        {
            CreateScene();
        }

        [Fact]
        public void Job12_IAPStartUp_InitsTheIapcnClassWithTheInspectorFields()
        {
            Assert.Contains(IAP + "initIAPConfig(com.unity3d.player.UnityPlayer.currentActivity, purchase.json, VelririaDemo, 300000000001, sample-private-key, sample-public-key)", calls);
        }

        [Fact]
        public void Job13_ProductInfo_GivenAsJsonStringsOrNumbers_Loads()
        {
            Program.Run(Products);
            var list = Get<IAPManager>("IAPManager").purchaseList;
            Assert.Equal(2, list.Count);
            Assert.True(list[0].testProduct);
            // The strings "1" and "1.99" are expected back as 1 and 1.99, the same as the bare
            // numbers in the second product.
            Assert.Equal(new object[] { 1, "gold", "100 gold", 1.99, 0.99, 1 }, new object[] { list[0].purchaseType, list[0].purchaseItemName, list[0].purchaseContent, list[0].purchaseTotalPrice, list[0].purchaseRealPrice, list[0].sequence });
            Assert.False(list[1].testProduct);
            Assert.Equal(new object[] { 2, "no_ads", "No ads", 4.99, 4.99, 2 }, new object[] { list[1].purchaseType, list[1].purchaseItemName, list[1].purchaseContent, list[1].purchaseTotalPrice, list[1].purchaseRealPrice, list[1].sequence });
        }

        [Fact]
        public void Job14_Purchase_StartsBuyBySequenceOrProductId()
        {
            calls.Clear();
            // A sequence number and a product id are each expected to reach startBuy exactly as
            // written.
            Program.Run("IAPManager PurchaseItem 3");
            Program.Run("IAPManager PurchaseItem gold_pack");
            Assert.Equal(new[] { IAP + "startBuy(com.unity3d.player.UnityPlayer.currentActivity, 3)", IAP + "startBuy(com.unity3d.player.UnityPlayer.currentActivity, gold_pack)" }, calls);
        }

        [Theory]
        [InlineData("Error", "Error: 购买出错")]
        [InlineData("Cancel", "Error: 购买取消")]
        [InlineData("gold", "Error: 购买成功：gold")]
        [InlineData("silver", "")]
        public void Job14_PurchaseResult_LogsItsOwnLine(string result, string line)
        {
            Program.Run(Products);
            // Clearing the captured output leaves only the callback's line; an unmatched result
            // such as silver is expected to print nothing.
            output.GetStringBuilder().Clear();
            Program.Run("IAPManager Callback " + result);
            Assert.Equal(line, output.ToString().Trim());
        }
    }
}
