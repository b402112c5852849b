/*
 * Wraps a native Android ad object behind a Unity singleton that persists across scene loads.
 * Awake keeps the first instance, picks one of two native classes by the CN flag, takes that
 * class's shared instance and initialises it with the current activity and the debug flag. Every
 * public method then forwards one call by name to that native object, so none of them may run
 * before Awake has set it. Status strings come back through Callback, which passes them to
 * onAdsStateChange listeners and, on INIT_SUCCEED, preloads interstitial slot 0 and a reward
 * video. The AdsState constants are the strings listeners compare against.
 */
using UnityEngine;
using UnityEngine.Events;

namespace PELRINO
{
    /// <summary>
    /// Tapque广告系统整合管理器
    /// </summary>
    public class AdsManager : MonoBehaviour
    {
        /// <summary>
        /// Passed as-is to the native init call in Awake. Init runs once, on the surviving
        /// instance, so changing this later has no effect.
        /// </summary>
        [Header("调试模式")]
        public bool debug;          //开启Debug
        /// <summary>
        /// Read by Awake to choose the native class, and read once more by Analytics the first time
        /// it is used. Both results are kept, so a later change is ignored by both.
        /// </summary>
        public bool CN;
        public const string UnityWraperVersionName = "Beta1.1";
        /// <summary>
        /// The first instance to wake keeps this slot. A later one, as when the scene is loaded
        /// again, destroys its own GameObject.
        /// </summary>
        public static AdsManager instance;

        /// <summary>
        /// Multicast delegate that Callback invokes with each raw status string. Subscribers add
        /// with += and should remove themselves when destroyed, because this object outlives scene
        /// loads.
        /// </summary>
        public UnityAction<string> onAdsStateChange;           //广告状态改变委托


        /// <summary>
        /// Assigned once in initAdsManager and never cleared. Every forwarding method uses it
        /// without a null check.
        /// </summary>
        private AndroidJavaObject AndroidAdsManager;

        #region 广告基础设置API

        /// <summary>
        /// 初始化广告模块
        /// </summary>
        private void Awake()
        {
            if (instance == null) instance = this;
            else { Destroy(gameObject); return; }
            // Only the surviving instance gets this far, so only it is kept across scene loads and
            // only it initialises the native SDK.
            DontDestroyOnLoad(gameObject);
            initAdsManager(debug);
        }
        private void initAdsManager(bool debugLog)
        {
            // false picks one native class and true the other. Both are reached through the same
            // static instance() call, so the rest of this class behaves the same either way.
            if (!CN)
            {
                //Android模式
                AndroidAdsManager = new AndroidJavaClass("com.velriria.ads.AdsManager").CallStatic<AndroidJavaObject>("instance");
            }else
            {
                Debug.LogError("初始化中国广告");
                //中国版
                AndroidAdsManager = new AndroidJavaClass("com.velriria.adscn.AdsManager").CallStatic<AndroidJavaObject>("instance");
            }
            // Reading CommomUtils.currentlyActivity here runs that class's static setup, which
            // fetches the activity. getGoogleID returns nothing to this call; GetIDCallback is the
            // method documented as receiving the id.
            AndroidAdsManager.Call("init", CommomUtils.currentlyActivity, debugLog);
            //Init后立马获取google的唯一id
            AndroidAdsManager.Call("getGoogleID");
        }


        /// <summary>
        /// 设置展示广告的间隔时间（秒数）
        /// </summary>
        /// <param name="seconds">间隔时间(秒数)</param>
        public void SetAdsIntervalTime(int seconds)
        {
            // No range check here: 0 or negative seconds reach the native side unchanged.
            AndroidAdsManager.Call("setAdsIntervalTime", seconds);
        }

        #endregion

        #region Banner Ad

        /// <summary>
        /// 显示Banner广告
        /// </summary>
        public void ShowBanner(bool isTop=false)
        {
            // isTop defaults to false, so a bare call asks for the non-top position.
            AndroidAdsManager.Call("showBanner",isTop);
        }

        /// <summary>
        /// 隐藏Banner广告
        /// </summary>
        public void HideBanenr()
        {
            AndroidAdsManager.Call("hideBanner");
        }

        #endregion

        #region 中插广告

        /// <summary>
        /// 插页广告是否可用
        /// </summary>
        public bool IsAvailableInterstitial(int unitIDIndex=0)
        {
            // unitIDIndex picks an interstitial slot. Slot 0 is requested automatically after
            // INIT_SUCCEED; any other slot must be requested with RequestInterstitial first.
            return AndroidAdsManager.Call<bool>("hasIntertitial",unitIDIndex);
        }
        
        /// <summary>
        /// 请求插页广告
        /// </summary>
        public void RequestInterstitial(int unitIDIndex = 0)
        {
            // Only starts a load. The result arrives later as a status string through Callback,
            // not as a return value.
            AndroidAdsManager.Call("requestInterstitial", unitIDIndex);
        }

        /// <summary>
        /// 展示插页式广告
        /// </summary>
        public void ShowInterstitial(int unitIDIndex=0)
        {
            // Callers check IsAvailableInterstitial for the same index first, as VelririaTestDemo
            // does.
            AndroidAdsManager.Call("showInterstitial",unitIDIndex);
        }

        #endregion

        #region 激励视频广告

        /// <summary>
        /// 请求激励视频广告
        /// </summary>
        private void RequestRewardVideo()
        {
            // Private, and its only caller is Callback on INIT_SUCCEED.
            AndroidAdsManager.Call("requestRewardVideo");
        }

        /// <summary>
        /// 激励视频广告是否可用
        /// </summary>
        public bool IsAvailableRewardVideo()
        {
            return AndroidAdsManager.Call<bool>("hasReawrdVideo");
        }

        /// <summary>
        /// 展示视频广告
        /// </summary>
        public void ShowRewardVideo()
        {
            AndroidAdsManager.Call("showRewardVideo");
        }


        /// <summary>
        /// 是否开启在激励视频资源加载完成时自动播放
        /// </summary>
        public void SetRewardVideoAutoPlayWhenLoadedStatus(bool enable)
        {
            // Sets the native flag only. Nothing here reads it back, so VelririaTestDemo keeps its
            // own copy.
            AndroidAdsManager.Call("setRewardVideoAutoPlayWhenLoadedStatus", enable);
        }


        #endregion

        #region Android Callback

        /// <summary>
        /// Android 调用返回的信息
        /// </summary>
        /// <param name="message"></param>
        private void Callback(string message)
        {
            // Listeners hear every message, INIT_SUCCEED included, before the preload requests
            // below are sent.
            if (onAdsStateChange != null)
            {
                onAdsStateChange(message);
            }
            // String == is an exact ordinal match, so the native side must send exactly this text.
            if (message == AdsState.INIT_SUCCEED)
            {
                // The default argument preloads slot 0. Slot 1 is left to callers.
                RequestInterstitial();
                RequestRewardVideo();
            }
        }


        /// <summary>
        /// Google的唯一id的返回回调
        /// </summary>
        /// <param name="id"></param>
        private void GetIDCallback(string id)
        {
            // The id is only logged, never stored.
            Debug.Log("用户唯一id"+id);
        }

        #endregion

    }

    /// <summary>
    /// 广告系统状态
    /// </summary>
    public class AdsState
    {
        /// <summary>
        /// SDK初始化成功
        /// </summary>
        public const string INIT_SUCCEED = "INIT_SUCCEED";
        public const string NEED_SHOW_GDPR = "NEED_SHOW_GDPR";

        /// <summary>
        /// Banner广告显示
        /// </summary>
        public const string BANNER_SHOW = "BANNER_SHOW";
        public const string BANNER_CLICK = "BANNER_CLICK";
        public const string BANNER_FAILED = "BANNER_FAILED";
        public const string BANNER_HIDE = "BANNER_HIDE";

        /// <summary>
        /// 中插请求第一种
        /// </summary>
        public const string INTERSTITIAL_REQUESTING = "INTERSTITIAL_REQUESTING";
        public const string INTERSTITIAL_LOADED = "INTERSTITIAL_LOADED";
        public const string INTERSTITIAL_FAILED = "INTERSTITIAL_FAILED";
        public const string INTERSTITIAL_OPEN = "INTERSTITIAL_OPEN";
        public const string INTERSTITIAL_CLOSE = "INTERSTITIAL_CLOSE";
        public const string INTERSTITIAL_CLICK = "INTERSTITIAL_CLICK";

        /// <summary>
        /// 中插请求第二种
        /// </summary>
        public const string OTHER_INTERSTITIAL_REQUESTING = "OTHER_INTERSTITIAL_REQUESTING";
        /// <summary>
        /// The OTHER_ values mirror the interstitial ones for slot 1. FakeAds chooses between the
        /// two sets by slot index.
        /// </summary>
        public const string OTHER_INTERSTITIAL_LOADED = "OTHER_INTERSTITIAL_LOADED";
        public const string OTHER_INTERSTITIAL_OPEN = "OTHER_INTERSTITIAL_OPEN";
        public const string OTHER_INTERSTITIAL_CLOSE = "OTHER_INTERSTITIAL_CLOSE";
        public const string OTHER_INTERSTITIAL_CLICK = "OTHER_INTERSTITIAL_CLICK";

        /// <summary>
        /// 激励视频请求
        /// </summary>
        public const string REWARD_REQUESTING = "REWARD_REQUESTING";
        public const string REWARD_LOADED = "REWARD_LOADED";
        public const string REWARD_FAILED = "REWARD_FAILED";
        public const string REWARD_OPEN = "REWARD_OPEN";
        public const string REWARD_CLOSE = "REWARD_CLOSE";
        public const string REWARD_PLAY_ERROR = "REWARD_PLAY_ERROR";
        /// <summary>
        /// REWARD_COMPLETE is the message to grant a reward on. FakeAds sends REWARD_CLOSE instead
        /// when the video is shut before its countdown ends.
        /// </summary>
        public const string REWARD_COMPLETE = "REWARD_COMPLETE";
        public const string REWARD_CLICK = "REWARD_CLICK";
    }



}
