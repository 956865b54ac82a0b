/*
 * Decides whether and which video ad to show, and logs each request through AnalyticsManager. A
 * lazily created shared instance holds the last show time and NoAdsCount. ShowInStart limits Show
 * to once every six minutes. IsReady and Show both read remote settings to choose between two
 * readiness flags, and only the "video" placement is shown through Unity Ads.
 */
using UnityEngine;
using Utils.Analytics;
using UnityEngine.Advertisements;
using System;
using Allevik;

namespace Utils
{
    public class AdsManager
    {
        private static AdsManager s_adsManager;

        public static AdsManager Instance
        {
            get
            {
                // Created on first access and reused after that.
                if (s_adsManager == null)
                {
                    s_adsManager = new AdsManager();
                }

                return s_adsManager;
            }
        }

        private Action m_onSuccess;
        public AdsManager()
        {
            NoAdsCount = 0;
        }

        /// <summary>
        /// Drops by one on every Show call where an ad is ready and rises by one where none is. It
        /// has no floor, so it can go below zero.
        /// </summary>
        public int NoAdsCount { get; set; }

        public void Init()
        {
        }

        public bool IsReady()
        {
            bool bGmReady = false;
            bool bUnReady = Advertisement.IsReady("video");

            // Remote setting "AdsModeOnStart" defaults to 0. A value of 1 accepts either flag; any
            // other value accepts only Unity Ads readiness.
            int nAdsType = UnityEngine.RemoteSettings.GetInt("AdsModeOnStart", 0);

            if (nAdsType == 1)
            {
                return bGmReady || bUnReady;
            }

            return bUnReady;
        }

        /// <summary>
        /// Starts far in the past so the first ShowInStart call passes: at Time.time 0 the gap is
        /// 10000 s, well above the 360 s limit.
        /// </summary>
        private float m_oldShowTime = -10000;

        public bool ShowInStart()
        {
            // The gap is 6*60 = 360 seconds. Only ad requests that succeed in Show reset
            // m_oldShowTime, so a failed or VIP call leaves the timer where it was.
            if (Time.time - m_oldShowTime > 6*60)
            {
                return Show();
            }

            return false;
        }

        public bool Show()
        {
            // VIP users get success back without an ad being shown, counted or logged.
            if (IAP.IsVipUser())
            {
                return true;
            }

            bool bGmReady = false;
            
            bool bUnReady = Advertisement.IsReady("video");
            
			if (!bGmReady && !bUnReady)
            {
                AnalyticsManager.Instance.OnRequestShowAds(0);
                NoAdsCount++;
            }
            else
            {
                NoAdsCount--;
            }

            // Remote setting "AdsMode" defaults to 1 and sets the order. 0 tries the other network
            // before Unity Ads, 1 tries Unity Ads first, and 2 uses only the other network. Any
            // other value returns false.
            int nAdsType = UnityEngine.RemoteSettings.GetInt("AdsMode", 1);

            if (nAdsType == 0)
            {
                if (bGmReady)
                {
                    m_oldShowTime = Time.time;
                    AnalyticsManager.Instance.OnRequestShowAds(1);

                    return true;
                }
                else if (bUnReady)
                {
                    Advertisement.Show("video");
                    AnalyticsManager.Instance.OnRequestShowAds(2);
                    m_oldShowTime = Time.time;

                    return true;
                }
            }

            if (nAdsType == 1)
            {
                if (bUnReady)
                {
                    Advertisement.Show("video");
                    AnalyticsManager.Instance.OnRequestShowAds(2);
                    m_oldShowTime = Time.time;

                    return true;
                }
                else if (bGmReady)
                { 
                    m_oldShowTime = Time.time;
                    AnalyticsManager.Instance.OnRequestShowAds(1);                    

                    return true;
                }
            }

            if (nAdsType == 2)
            {
                if (bGmReady)
                {
                    m_oldShowTime = Time.time;
                    AnalyticsManager.Instance.OnRequestShowAds(1);
                    
                    return true;
                }

            }

            return false;
        }
    }
}
