/*
 * Exercises the fake ad panels: each test gets a fresh scene from the constructor, and the panels
 * start inactive. Shown and closed panels are read through activeSelf, and the ad states are
 * checked in the order they were sent.
 */
using System.Threading;
using Host;
using Xunit;

namespace PELRINO.Tests
{
    public class FakeAdsTests : SceneTest
    {
        private readonly FakeAds fakeAds;

        public FakeAdsTests()
        {
            CreateScene();
            fakeAds = Get<FakeAds>("FakeAds");
        }

        [Fact]
        public void Job15_FakeBanner_OpensAndCloses()
        {
            Program.Run("FakeAds ShowBanner true");
            Assert.True(fakeAds.TopBanner.activeSelf);
            Assert.False(fakeAds.BottomBanner.activeSelf);
            Program.Run("FakeAds HideBanner");
            Assert.False(fakeAds.TopBanner.activeSelf);
            // The test expects hiding to send no state of its own, so only the show is listed.
            Assert.Equal(new[] { AdsState.BANNER_SHOW }, states);
        }

        [Theory]
        [InlineData(0, AdsState.INTERSTITIAL_OPEN, AdsState.INTERSTITIAL_CLOSE)]
        [InlineData(1, AdsState.OTHER_INTERSTITIAL_OPEN, AdsState.OTHER_INTERSTITIAL_CLOSE)]
        public void Job15_FakeInterstitial_OpensAndClosesByUnit(int unit, string open, string close)
        {
            Program.Run("FakeAds ShowInterstitial " + unit);
            Assert.True(fakeAds.Interstitial.activeSelf);
            Program.Run("FakeAds OnCloseInterstitial");
            Assert.False(fakeAds.Interstitial.activeSelf);
            Assert.Equal(new[] { open, close }, states);
        }

        [Fact]
        public void Job15_FakeRewardVideo_ClosedBeforeTheCountdownEnds_SendsRewardClose()
        {
            fakeAds.rewardVideoTimeLength = 1;
            Program.Run("FakeAds ShowRewardVideo");
            Assert.True(fakeAds.RewardVideo.activeSelf);
            Assert.Equal("1", fakeAds.rewardVideoCountTimeText.text);
            Program.Run("FakeAds OnClickCloseRewardVideo");
            Assert.False(fakeAds.RewardVideo.activeSelf);
            // The countdown coroutine resumes on a timer thread after its one-second wait, so
            // sleeping past that wait shows that closing early still leaves the watch incomplete.
            Thread.Sleep(2000);
            Assert.False(fakeAds.isCompleteWatchRewardVideo);
            Assert.Equal(new[] { AdsState.REWARD_OPEN, AdsState.REWARD_CLOSE }, states);
        }

        [Fact]
        public void Job15_FakeRewardVideo_ClosedAfterTheCountdown_SendsRewardComplete()
        {
            fakeAds.rewardVideoTimeLength = 1;
            Program.Run("FakeAds ShowRewardVideo");
            Assert.Equal("1", fakeAds.rewardVideoCountTimeText.text);
            // Waits up to five seconds for the timer thread to finish the countdown, instead of
            // pausing for a fixed time.
            Assert.True(SpinWait.SpinUntil(() => fakeAds.isCompleteWatchRewardVideo, 5000));
            // When the countdown ends the text is expected to be empty, and closing after that
            // reports REWARD_COMPLETE instead of REWARD_CLOSE.
            Assert.Equal("", fakeAds.rewardVideoCountTimeText.text);
            Program.Run("FakeAds OnClickCloseRewardVideo");
            Assert.Equal(new[] { AdsState.REWARD_OPEN, AdsState.REWARD_COMPLETE }, states);
        }
    }
}
