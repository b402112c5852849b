/*
 * Calls the static Analytics methods by type name, since Analytics is not in the scene and Run
 * falls back to a static lookup, and checks which Java class receives each call; SceneTest clears
 * the cached native class so that each test starts without one.
 */
using Host;
using Xunit;

namespace PELRINO.Tests
{
    public class AnalyticsTests : SceneTest
    {
        private const string Global = "Android: com.velriria.analytics.Analytics.";
        private const string CN = "Android: com.velriria.adscn.Analytics.";

        [Fact]
        public void Job07_AdjustEvents_ReachTheAnalyticsClass()
        {
            CreateScene();
            Program.Run("Analytics LogAdjustEvent abc123");
            // The three words fill three parameters, and 1.99 is parsed and printed with the
            // invariant culture, so the line is the same under any locale.
            Program.Run("Analytics LogAdjustRevenueEvent tok 1.99 USD");
            Assert.Equal(new[] { Global + "logAdjustEvent(abc123)", Global + "logAdjustRevenue(tok, 1.99, USD)" }, calls.GetRange(calls.Count - 2, 2));
        }

        [Theory]
        [InlineData("LogAdjustEvent abc123", "LogAdjustRevenueEvent tok 1.99 USD")]
        [InlineData("LogAdjustRevenueEvent tok 1.99 USD", "LogAdjustEvent abc123")]
        public void Job07_CN_BothAdjustCallsReachTheAdscnClassWhicheverRunsFirst(string first, string second)
        {
            CreateScene(true);
            calls.Clear();
            Program.Run("Analytics " + first);
            Program.Run("Analytics " + second);
            // Both orders are run so that the position of neither call decides the class; each run
            // expects exactly two lines, both for the adscn class.
            Assert.All(calls, call => Assert.StartsWith(CN, call));
            Assert.Equal(2, calls.Count);
        }

        [Fact]
        public void Job08_Events_AsTheFirstAnalyticsCall_ReachTheAnalyticsClass()
        {
            CreateScene();
            Program.Run("Analytics LogFirebaseEvent level_start");
            // The last parameter takes the rest of the line, so the JSON keeps its inner space,
            // and the first call's left-out parameter prints as null.
            Program.Run("Analytics LogFacebookFirebaseThinkEvent level_end {\"level\": 3}");
            Assert.Equal(new[] { Global + "logFirebaseEvent(level_start, null)", Global + "logFacebookFirebaseThinkEvent(level_end, {\"level\": 3})" }, calls.GetRange(calls.Count - 2, 2));
        }

        [Fact]
        public void Job09_ThinkIdentityAndUser_AsTheFirstAnalyticsCall_ReachTheAnalyticsClass()
        {
            CreateScene();
            Program.Run("Analytics SetThinkLoginID user42");
            Program.Run("Analytics SetThinkLogout");
            Assert.Equal(new[] { Global + "setThinkLoginID(user42)", Global + "setThinkLogout()" }, calls.GetRange(calls.Count - 2, 2));
        }

        [Fact]
        public void EmptyArgument_IsDroppedBeforeAnyClassIsLoaded()
        {
            // Without an AdsManager, loading the class would throw.
            Analytics.LogAdjustEvent("");
            Analytics.LogFirebaseEvent(null);
            Analytics.SetThinkUser("");
            Assert.Empty(calls);
        }
    }
}
