/*
 * Simulates ads with scene UI objects: top and bottom banners, an interstitial panel and a
 * reward-video panel with a one-second countdown. Each show or close raises the matching AdsState
 * string through AdsManager.instance.onAdsStateChange, so listeners get the same messages as with
 * real ads. That delegate is invoked without a null check, so AdsManager must exist and have at
 * least one subscriber. ShowInterstitial records the slot so OnCloseInterstitial reports the
 * matching close. The countdown coroutine and the close button share isStop and
 * isCompleteWatchRewardVideo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace PELRINO
{
    public class FakeAds : MonoBehaviour
    {
        public static FakeAds instance;

        public GameObject TopBanner;
        public GameObject BottomBanner;
        public GameObject Interstitial;
        public GameObject RewardVideo;
        public int rewardVideoTimeLength = 5;
        public Text rewardVideoCountTimeText;
        public bool isCompleteWatchRewardVideo;

        private bool isStop;
        //模拟中插界面
        private int selectInterstitial;

        void Start()
        {
            // A second FakeAds is not destroyed. It keeps running, but instance stays pointed at
            // the first.
            if (instance == null)
            {
                instance = this;
            }
            
        }
        /// <summary>
        /// 显示Banner
        /// </summary>
        public void ShowBanner(bool top=false)
        {
            // Both branches send BANNER_SHOW; only the panel shown differs.
            if (top)
            {
                TopBanner.SetActive(true);
                AdsManager.instance.onAdsStateChange(AdsState.BANNER_SHOW);
            }
            else
            {
                BottomBanner.SetActive(true);
                AdsManager.instance.onAdsStateChange(AdsState.BANNER_SHOW);
            }
        }

        public void HideBanner()
        {
            // Turns off whichever banners are active. No state message is raised here.
            if (TopBanner.activeInHierarchy)
            {
                TopBanner.SetActive(false);
            }

            if (BottomBanner.activeInHierarchy)
            {
                BottomBanner.SetActive(false);
            }
        }

        /// <summary>
        /// 展示中插广告
        /// </summary>
        /// <param name="id">0表示第一种中插广告对象，1表示第二种中插广告对象</param>
        public void ShowInterstitial(int id)
        {
            selectInterstitial = id;
            Interstitial.SetActive(true);
            // Any id other than 0 counts as the second slot: 1 or 2 both give
            // OTHER_INTERSTITIAL_OPEN.
            AdsManager.instance.onAdsStateChange(selectInterstitial == 0 ? AdsState.INTERSTITIAL_OPEN : AdsState.OTHER_INTERSTITIAL_OPEN) ;
        }

        public void OnCloseInterstitial()
        {
            Interstitial.SetActive(false);
            AdsManager.instance.onAdsStateChange(selectInterstitial == 0 ? AdsState.INTERSTITIAL_CLOSE : AdsState.OTHER_INTERSTITIAL_CLOSE);
        }

        /// <summary>
        /// 展示激励广告
        /// </summary>
        public void ShowRewardVideo()
        {
            RewardVideo.SetActive(true);
            AdsManager.instance.onAdsStateChange(AdsState.REWARD_OPEN);
            // Each show starts a fresh countdown, reading rewardVideoTimeLength at that moment.
            StartCoroutine(StartCountDownTime());
        }

        private IEnumerator StartCountDownTime()
        {
            isCompleteWatchRewardVideo = false;
            isStop = false;
            // A length of 0 or less skips the loop. Then only exactly 0 marks the video complete,
            // so a negative length never does, nor a close during the last second.
            int length = rewardVideoTimeLength;

            while (length > 0)
            {
                //如果关闭了激励视频。停止倒计时
                if (isStop)
                {
                    yield break;
                }
                else
                {
                    // With rewardVideoTimeLength 5, the label shows 5, 4, 3, 2, 1 a second apart.
                    // length then reaches 0 and the label is cleared below.
                    rewardVideoCountTimeText.text = length.ToString();
                    --length;
                    yield return new WaitForSeconds(1f);
                }
                
            }
            if (length == 0 && !isStop)
            {
                rewardVideoCountTimeText.text = "";
                isCompleteWatchRewardVideo = true;
            }

        }

        /// <summary>
        /// 关闭激励广告
        /// </summary>
        public void OnClickCloseRewardVideo()
        {
            RewardVideo.SetActive(false);
            // Closing after completion leaves isStop false. Closing early sets it true, so the
            // running coroutine exits at its next check.
            isStop =!isCompleteWatchRewardVideo;
            AdsManager.instance.onAdsStateChange(isCompleteWatchRewardVideo==false? AdsState.REWARD_CLOSE : AdsState.REWARD_COMPLETE);
        }
    }
}
