/*
 * Forwards analytics calls to a native Android class as static calls, one C# method per native
 * method name. The native class is picked on first use from AdsManager.instance.CN and then
 * cached, so AdsManager must have woken before any method here runs. Every method with a string
 * argument returns silently when its first one is null or empty, so nothing reaches the native
 * side. Later arguments, including the JSON strings, pass through unchecked, and a null jsonParams
 * is passed on as is.
 */
using UnityEngine;
using UnityEngine.Events;

namespace PELRINO
{
    /// <summary>
    /// Static-only wrapper with no instance state.
    /// </summary>
    public class Analytics
    {
        /// <summary>
        /// Null until the analyticsClass getter first runs, and never replaced after that.
        /// </summary>
        private static AndroidJavaClass nativeAnalyticsClass;

        /// <summary>
        /// 第一次使用时按AdsManager.instance.CN加载原生Analytics类
        /// </summary>
        private static AndroidJavaClass analyticsClass
        {
            get
            {
                // Throws a NullReferenceException if AdsManager.instance is still null at this
                // point. The chosen class then stays cached even if CN changes.
                if (nativeAnalyticsClass == null)
                    nativeAnalyticsClass = new AndroidJavaClass(AdsManager.instance.CN ? "com.velriria.adscn.Analytics" : "com.velriria.analytics.Analytics");
                return nativeAnalyticsClass;
            }
        }

        /// <summary>
        /// 触发Adjust事件
        /// </summary>
        /// <param name="eventToken">Adjust事件唯一码</param>
        public static void LogAdjustEvent(string eventToken)
        {
            // An empty token returns before analyticsClass is touched, so a call that does nothing
            // does not load the native class either.
            if (string.IsNullOrEmpty(eventToken))
                return;
            analyticsClass.CallStatic("logAdjustEvent", eventToken);
        }

        /// <summary>
        /// 触发Adjust广告收益事件
        /// </summary>
        /// <param name="eventToken">Adjust事件唯一码</param>
        /// <param name="prices">价格</param>
        /// <param name="currency">币种</param>
        public static void LogAdjustRevenueEvent(string eventToken, double prices, string currency)
        {
            if (string.IsNullOrEmpty(eventToken))
                return;
            // Only the token is guarded. prices goes over as a double and currency unchecked.
            analyticsClass.CallStatic("logAdjustRevenue", eventToken, prices, currency);
        }

        /// <summary>
        /// 触发Facebook事件
        /// </summary>
        /// <param name="eventName">事件名字</param>
        /// <param name="jsonParams">Json字符串参数(事件参数字段)</param>
        public static void LogFacebookEvent(string eventName, string jsonParams = null)
        {
            if (string.IsNullOrEmpty(eventName))
                return;
            // jsonParams defaults to null, so a call with just a name passes null for the
            // parameters.
            analyticsClass.CallStatic("logFacebookEvent", eventName, jsonParams);
        }

        /// <summary>
        /// 触发Firebase事件
        /// </summary>
        /// <param name="eventName">事件名字</param>
        /// <param name="jsonParams">Json字符串参数(事件参数字段)</param>
        public static void LogFirebaseEvent(string eventName, string jsonParams = null)
        {
            if (string.IsNullOrEmpty(eventName))
                return;
            // Same shape as LogFacebookEvent with a different native method name. The JSON text is
            // not validated here.
            analyticsClass.CallStatic("logFirebaseEvent", eventName, jsonParams);
        }

        /// <summary>
        /// 触发ThinkTracking事件
        /// </summary>
        /// <param name="eventName">事件名称</param>
        /// <param name="jsonParams">Json对象(事件参数)</param>
        public static void SetThinkTrackEvent(string eventName, string jsonParams = null)
        {
            if (string.IsNullOrEmpty(eventName))
                return;
            // Name and JSON go straight through; any parsing of the JSON happens natively.
            analyticsClass.CallStatic("setThinkTrackEvent", eventName, jsonParams);
        }

        /// <summary>
        /// 触发FB\FireBase公共事件
        /// </summary>
        /// <param name="eventName">事件名称</param>
        /// <param name="jsonParams">Json对象(事件参数)</param>
        public static void LogFacebookFirebaseEvent(string eventName, string jsonParams = null)
        {
            if (string.IsNullOrEmpty(eventName))
                return;
            // A single native call, so the event is sent once from C#, not once per tracker.
            analyticsClass.CallStatic("logFacebookFirebaseEvent", eventName, jsonParams);
        }

        /// <summary>
        /// 触发Facebook，Firebase和ThinkTracking的公共事件
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="jsonParams"></param>
        public static void LogFacebookFirebaseThinkEvent(string eventName, string jsonParams = null)
        {
            if (string.IsNullOrEmpty(eventName))
                return;
            // Same guard and pass-through as the other combined-event method, under its own native
            // name.
            analyticsClass.CallStatic("logFacebookFirebaseThinkEvent", eventName, jsonParams);
        }

        /// <summary>
        /// 设置ThinkTracking的访客ID
        /// </summary>
        /// <param name="vistorName">访客唯一码</param>
        public static void SetThinkVistorID(string vistorName)
        {
            if (string.IsNullOrEmpty(vistorName))
                return;
            // An empty visitor id returns early, so no empty id is ever set natively.
            analyticsClass.CallStatic("setThinkVistorID", vistorName);
        }

        /// <summary>
        /// 设置ThinkTracking的登入ID
        /// </summary>
        /// <param name="loginID">登入唯一码</param>
        public static void SetThinkLoginID(string loginID)
        {
            if (string.IsNullOrEmpty(loginID))
                return;
            // Same guard as SetThinkVistorID: an empty login id never reaches the native side.
            analyticsClass.CallStatic("setThinkLoginID", loginID);
        }

        /// <summary>
        /// 清除登入信息
        /// </summary>
        public static void SetThinkLogout()
        {
            // Takes no arguments and has no guard, so it always loads the native class and makes
            // the call.
            analyticsClass.CallStatic("setThinkLogout");
        }

        /// <summary>
        /// 设置ThinkTracking的事件之外带的公共属性
        /// </summary>
        /// <param name="propertiesDictJson">Json参数</param>
        public static void SetThinkSuperProperties(string propertiesDictJson)
        {
            if (string.IsNullOrEmpty(propertiesDictJson))
                return;
            // Expects a JSON object as text. An empty string is dropped here rather than being
            // sent to clear properties.
            analyticsClass.CallStatic("setThinkSuperProperties", propertiesDictJson);
        }

        /// <summary>
        /// 清除指定的公共属性
        /// </summary>
        /// <param name="propertiesName">属性名</param>
        public static void UnsetThinkProperties(string propertiesName)
        {
            if (string.IsNullOrEmpty(propertiesName))
                return;
            // Takes a single property name, not JSON.
            analyticsClass.CallStatic("unsetThinkProperties", propertiesName);
        }

        /// <summary>
        /// 设置ThinkTracking的时长统计事件
        /// </summary>
        /// <param name="timeEventName">时长时间名称</param>
        /// <param name="jsonParams">时长时间参数</param>
        public static void SetThinkTimeTrackEvent(string timeEventName, string jsonParams = null)
        {
            if (string.IsNullOrEmpty(timeEventName))
                return;
            // Only the time event name is guarded; jsonParams may be null.
            analyticsClass.CallStatic("setThinkTimeTrackEvent", timeEventName, jsonParams);
        }

        /// <summary>
        /// 设置ThinkTracking的用户配置 请先查看ThinkingData官网的使用文档(https://docs.thinkingdata.cn/ta-manual/latest/installation/game_engine_sdk/unity3d_sdk.html)
        /// </summary>
        /// <param name="useInfoJson">用户信息</param>
        public static void SetThinkUser(string useInfoJson)
        {
            if (string.IsNullOrEmpty(useInfoJson))
                return;
            // SetThinkUser, SetThinkUserOnce and SetThinkUserAdd differ only in the native method
            // they call. Each takes the same kind of JSON text and has the same empty check.
            analyticsClass.CallStatic("setThinkUser", useInfoJson);
        }

        /// <summary>
        /// 设置ThinkTracking的用户唯一配置 请先查看ThinkingData官网的使用文档(https://docs.thinkingdata.cn/ta-manual/latest/installation/game_engine_sdk/unity3d_sdk.html)
        /// </summary>
        /// <param name="useInfoJson">用户信息</param>
        public static void SetThinkUserOnce(string useInfoJson)
        {
            if (string.IsNullOrEmpty(useInfoJson))
                return;
            analyticsClass.CallStatic("setThinkUserOnce", useInfoJson);
        }

        /// <summary>
        /// 设置ThinkTracking的用户积累设置 请先查看ThinkingData官网的使用文档(https://docs.thinkingdata.cn/ta-manual/latest/installation/game_engine_sdk/unity3d_sdk.html)
        /// </summary>
        /// <param name="useInfoJson">用户信息</param>
        public static void SetThinkUserAdd(string useInfoJson)
        {
            if (string.IsNullOrEmpty(useInfoJson))
                return;
            analyticsClass.CallStatic("setThinkUserAdd", useInfoJson);
        }

        /// <summary>
        /// 删除用户配置
        /// </summary>
        public static void DeleteThinkUser()
        {
            // Like SetThinkLogout, it has no guard and always calls through.
            analyticsClass.CallStatic("deleteThinkUser");
        }
    }
}
