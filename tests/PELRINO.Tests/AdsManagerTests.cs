using Host;
using Xunit;

namespace PELRINO.Tests
{
    public class AdsManagerTests : SceneTest
    {
        private const string Ads = "Android: com.velriria.ads.AdsManager.instance.";

        [Fact]
        public void Job01_AdsStartUp_InitsTheNativeAdsManagerAndKeepsTheFirstInstance()
        {
            CreateScene();
            AdsManager first = AdsManager.instance;
            Assert.Equal(new[] { "Android: com.velriria.ads.AdsManager.instance()", Ads + "init(com.unity3d.player.UnityPlayer.currentActivity, True)", Ads + "getGoogleID()" },
                calls.FindAll(call => call.Contains("AdsManager.instance")).GetRange(0, 3));
            Assert.Same(Get<AdsManager>("AdsManager"), first);

            Program.CreateScene(false);
            Assert.Same(first, AdsManager.instance);
        }
    }
}
