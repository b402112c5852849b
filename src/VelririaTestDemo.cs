/*
 * A demo screen wired to UI buttons that exercises AdsManager and the soft keyboard helpers. Start
 * subscribes to AdsManager's state messages and OnDestroy unsubscribes, so AdsManager must already
 * be awake when Start runs. The handler compares each state with AdsState constants; most branches
 * are empty placeholders, and REWARD_OPEN resets the auto-play label. The show buttons check that
 * a slot is available before showing it. Slot 1 needs its own request button, because only slot 0
 * is preloaded after init.
 */
using UnityEngine;
using UnityEngine.UI;
using PELRINO;

public class VelririaTestDemo : MonoBehaviour {


    public Button showInterstitialBtn;
    public Button showShareInterstitialBtn;
    public Button showRewardVideoBtn;
    public Text autoPlayText;
    private bool autoPlay = false;

    // Use this for initialization
    void Start()
    {
        // += keeps any other listeners already attached.
        AdsManager.instance.onAdsStateChange += Instance_OnAdsStateChange;
        // Sends a 20-second gap between ads, once per Start of this demo.
        AdsManager.instance.SetAdsIntervalTime(20);
        

    }

    /// <summary>
    /// 广告状态监听
    /// </summary>
    /// <param name="state">当前广告的状态。需要和AdsState类型的变化相对应。</param>
    private void Instance_OnAdsStateChange(string state)
    {
        // Every state is printed before the checks below, including states that no branch handles.
        print(state);

        #region Banner Ad


        if (state == AdsState.BANNER_SHOW)
        {
            //banner广告显示
        }

        if (state == AdsState.BANNER_HIDE)
        {
            //banner广告隐藏
        }


        if (state == AdsState.BANNER_CLICK)
        {
            //banner广告点击
        }

        #endregion

        #region InterstitialAd 



        if (state == AdsState.INTERSTITIAL_LOADED)
        {
            //当广告加载成功之后的状态
        }

        if (state == AdsState.INTERSTITIAL_OPEN)
        {
            //点击播放广告后打开了广告的界面
        }

        if (state == AdsState.INTERSTITIAL_CLOSE)
        {
            //点击关闭广告之后的状态
        }


        #endregion

        #region OtherInterstitialAd

        if (state == AdsState.OTHER_INTERSTITIAL_LOADED)
        {
            //当广告加载成功之后的状态
        }

        if (state == AdsState.OTHER_INTERSTITIAL_OPEN)
        {
            //点击播放广告后打开了广告的界面
        }

        if (state == AdsState.OTHER_INTERSTITIAL_CLOSE)
        {
            //点击关闭广告之后的状态
        }

        #endregion

        #region RewardVideo

        if (state == AdsState.REWARD_LOADED)
        {
            //当广告加载成功之后的状态
        }

        if (state == AdsState.REWARD_OPEN)
        {
            //点击播放广告后打开了广告的界面
            autoPlay = false;
            // Opening a reward video turns the local flag off and shows the regular-play text. The
            // native flag is not changed here.
            autoPlayText.text = autoPlay ? "自动播放" : "常规播放";
        }

        if (state == AdsState.REWARD_COMPLETE)
        {
            //胜利
            //当看完了广告之后。这里运营需要给予玩家奖励
        }

        if (state == AdsState.REWARD_CLOSE)
        {
            //点击关闭广告之后的状态
        }

        #endregion
    }

    #region ShowKeyBoard

    /// <summary>
    /// 按钮点击弹出系统键盘
    /// </summary>
    public void OnClickShowSoftKeyboard()
    {
        // Typed text goes to OnkeyEventTextChange on a GameObject named TestCanvas, so this script
        // must sit on that object for the handler to receive it.
        CommomUtils.ShowSoftKeyboard("TestCanvas", "OnkeyEventTextChange");
    }

    /// <summary>
    /// 隐藏系统键盘
    /// </summary>
    public void OnClickHideSoftKeyboard()
    {
        CommomUtils.HideSoftKeyboard();
    }

    /// <summary>
    /// 硬键盘输入监听
    /// </summary>
    /// <param name="text">硬键盘输入到主灰城中的结果</param>
    private void OnkeyEventTextChange(string text)
    {
        Debug.LogError("监听到的键盘输入" + text);
    }
    #endregion


    /// <summary>
    /// 显示banner广告
    /// </summary>
    public void OnClickShowBannerBtn()
    {
        // Always asks for the top position.
        AdsManager.instance.ShowBanner(true);
    }

    /// <summary>
    /// 隐藏banner广告
    /// </summary>
    public void OnClickHideBannerBtn()
    {
        AdsManager.instance.HideBanenr();
    }


    /// <summary>
    /// 展示中插广告
    /// </summary>
    public void OnClickShowInterstitialBtn()
    {
        // Shows slot 0 only when it reports ready; otherwise the click does nothing.
        if (AdsManager.instance.IsAvailableInterstitial())
            AdsManager.instance.ShowInterstitial();
    }

    /// <summary>
    /// 展示看视频广告
    /// </summary>
    public void OnClickShowRewardVideoBtn()
    {
        if (AdsManager.instance.IsAvailableRewardVideo())
            AdsManager.instance.ShowRewardVideo();
    }


    /// <summary>
    /// 是否启动激励加载完成时自动播放
    /// </summary>
    public void OnClickRewardVideoAutoPlayBtn()
    {
        // Sends the negated flag first, then flips the local copy, so both agree after the click.
        // REWARD_OPEN can later reset only the local one.
        AdsManager.instance.SetRewardVideoAutoPlayWhenLoadedStatus(!autoPlay);
        autoPlay = !autoPlay;
        autoPlayText.text = autoPlay ? "自动播放" : "常规播放";
    }

    /// <summary>
    /// 请求请求新插页面，需要提前检测是否中插广告可用
    /// </summary>
    public void OnClickRequestOtherInterstitialBtn()
    {
        // Slot 1 is not preloaded after init, so it must be requested here before
        // OnClickOtherInterstitialBtn can show it.
        AdsManager.instance.RequestInterstitial(1);
    }

    /// <summary>
    /// 展示新插屏广告
    /// </summary>
    public void OnClickOtherInterstitialBtn()
    {
        // Checks slot 1 itself, not slot 0, before showing it.
        if (AdsManager.instance.IsAvailableInterstitial(1))
            AdsManager.instance.ShowInterstitial(1);
    }

    private void OnDestroy()
    {
        // Removes the handler added in Start. AdsManager persists across scenes and would
        // otherwise keep invoking a destroyed object.
        AdsManager.instance.onAdsStateChange -= Instance_OnAdsStateChange;
    }
}
