/*
 * Drives the sample scene through Program.Run just as the host's input loop would, then checks
 * three records: the Android call lines kept by the stub bridge, the ad states gathered by
 * SceneTest's listener, and the printed output. Most tests clear calls right after CreateScene so
 * that only lines caused by the command under test remain; the start-up tests leave them in.
 */
using System;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace PELRINO.Tests
{
    public class AdsManagerTests : SceneTest
    {
        /// <summary>
        /// The stub names an object returned from a Java call as its class plus the member, so each
        /// method called on the instance from the native AdsManager shows after this prefix.
        /// </summary>
        private const string Ads = "Android: com.velriria.ads.AdsManager.instance.";

        [Fact]
        public void Job01_AdsStartUp_InitsTheNativeAdsManagerAndKeepsTheFirstInstance()
        {
            CreateScene();
            AdsManager first = AdsManager.instance;
            // Only the first three instance-related lines are compared, and booleans print as True
            // or False through Convert.ToString.
            Assert.Equal(new[] { "Android: com.velriria.ads.AdsManager.instance()", Ads + "init(com.unity3d.player.UnityPlayer.currentActivity, True)", Ads + "getGoogleID()" },
                calls.FindAll(call => call.Contains("AdsManager.instance")).GetRange(0, 3));
            Assert.Same(Get<AdsManager>("AdsManager"), first);

            // A second scene is built without resetting AdsManager.instance; the test expects the
            // first instance to be kept and init to be recorded only once.
            Program.CreateScene(false);
            Assert.Same(first, AdsManager.instance);
            Assert.Single(calls.FindAll(call => call.StartsWith(Ads + "init(")));
        }

        [Fact]
        public void Job01_CN_PicksTheAdscnAdsManager()
        {
            CreateScene(true);
            Assert.Contains("Android: com.velriria.adscn.AdsManager.instance.init(com.unity3d.player.UnityPlayer.currentActivity, True)", calls);
        }

        [Fact]
        public void Job02_AdStateMessages_ReachTheListenersAndInitSucceedPreloads()
        {
            CreateScene();
            calls.Clear();
            // Simulates messages from the Java side: Bind passes the rest of the line as the
            // single text argument.
            Program.Run("AdsManager Callback INIT_SUCCEED");
            Program.Run("AdsManager GetIDCallback gaid-1");
            Assert.Equal(new[] { AdsState.INIT_SUCCEED }, states);
            // Each Debug.Log line ends in a newline, so this checks that the state name was
            // printed just before the interstitial request.
            Assert.Contains("INIT_SUCCEED" + Environment.NewLine + Ads + "requestInterstitial(0)" + Environment.NewLine, output.ToString());
            Assert.Equal(new[] { Ads + "requestInterstitial(0)", Ads + "requestRewardVideo()" }, calls);
            Assert.Contains("用户唯一idgaid-1", output.ToString());
        }

        [Fact]
        public void Job02_AnotherState_ReachesTheListenersAndRequestsNothing()
        {
            CreateScene();
            calls.Clear();
            Program.Run("AdsManager Callback NEED_SHOW_GDPR");
            Assert.Equal(new[] { AdsState.NEED_SHOW_GDPR }, states);
            Assert.Empty(calls);
        }

        [Fact]
        public void Job03_AdInterval_TheSampleScreenSets20()
        {
            CreateScene();
            Assert.Contains(Ads + "setAdsIntervalTime(20)", calls);
        }

        [Fact]
        public void Job04_Banner_ShowsAndHides()
        {
            CreateScene();
            calls.Clear();
            Program.Run("TestCanvas OnClickShowBannerBtn");
            // With no argument given, Bind fills the optional parameter with its default, which
            // the expected lines show as False.
            Program.Run("AdsManager ShowBanner");
            Program.Run("TestCanvas OnClickHideBannerBtn");
            Assert.Equal(new[] { Ads + "showBanner(True)", Ads + "showBanner(False)", Ads + "hideBanner()" }, calls);
        }

        [Theory]
        [InlineData("OnClickShowInterstitialBtn", 0)]
        [InlineData("OnClickOtherInterstitialBtn", 1)]
        public void Job05_Interstitials_AreShownOnlyWhenAvailable(string button, int unit)
        {
            CreateScene();
            calls.Clear();
            Program.Run("TestCanvas " + button);
            // Answers are cleared for each test, so the first click's availability check returns
            // the default false and nothing is shown; after this, the check returns true and the
            // show call follows.
            AndroidJavaObject.SetAnswer("hasIntertitial", true);
            Program.Run("TestCanvas " + button);
            string has = Ads + "hasIntertitial(" + unit + ")";
            Assert.Equal(new[] { has, has, Ads + "showInterstitial(" + unit + ")" }, calls);
        }

        [Fact]
        public void Job05_RequestOtherInterstitial_RequestsUnit1()
        {
            CreateScene();
            Program.Run("TestCanvas OnClickRequestOtherInterstitialBtn");
            Assert.Equal(Ads + "requestInterstitial(1)", calls[calls.Count - 1]);
        }

        [Fact]
        public void Job06_RewardVideo_IsShownOnlyWhenAvailable()
        {
            CreateScene();
            calls.Clear();
            Program.Run("TestCanvas OnClickShowRewardVideoBtn");
            AndroidJavaObject.SetAnswer("hasReawrdVideo", true);
            Program.Run("TestCanvas OnClickShowRewardVideoBtn");
            Assert.Equal(new[] { Ads + "hasReawrdVideo()", Ads + "hasReawrdVideo()", Ads + "showRewardVideo()" }, calls);
        }

        [Fact]
        public void Job06_AutoPlayToggle_FlipsTheValueAndLabel_AndRewardOpenResetsTheLabel()
        {
            CreateScene();
            Text label = Get<VelririaTestDemo>("TestCanvas").autoPlayText;
            Program.Run("TestCanvas OnClickRewardVideoAutoPlayBtn");
            Assert.Equal(Ads + "setRewardVideoAutoPlayWhenLoadedStatus(True)", calls[calls.Count - 1]);
            Assert.Equal("自动播放", label.text);
            Program.Run("TestCanvas OnClickRewardVideoAutoPlayBtn");
            Assert.Equal(Ads + "setRewardVideoAutoPlayWhenLoadedStatus(False)", calls[calls.Count - 1]);
            Assert.Equal("常规播放", label.text);
            Program.Run("TestCanvas OnClickRewardVideoAutoPlayBtn");
            // After three clicks auto play is on again; the test expects REWARD_OPEN to set the
            // label back to the regular-play text.
            Program.Run("AdsManager Callback REWARD_OPEN");
            Assert.Equal("常规播放", label.text);
        }
    }
}
