/*
 * Sends game events and user properties to analytics back ends. Init must run once the client id
 * is known. It sets the Unity Analytics user id and the Firebase user properties, and
 * MoneySegmentation sorts currency and xp into a fixed set of ranges. Each On... method builds a
 * parameter dictionary and passes it to CustomEvent, which sends the same event to Unity
 * Analytics, Fabric Answers and GameAnalytics.
 */
using System.Collections.Generic;
using Allevik;

namespace Utils.Analytics
{
    public class AnalyticsManager
    {
        public AnalyticsManager()
        {
        }

        static AnalyticsManager s_manager;
        public static AnalyticsManager Instance
        {
            get
            {
                if (s_manager == null)
                {
                    s_manager = new AnalyticsManager();
                }

                return s_manager;
            }
        }

        /// <summary>
        /// Reads the player's name, both currencies, friend count and xp from RcClient.Instance.Rc,
        /// so that object must be filled before this call.
        /// </summary>
        public void Init(string clientId)
        {
            UnityEngine.Analytics.Analytics.SetUserId(clientId);
            SetUserProperty("name", RcClient.Instance.Rc.UserName);
            SetUserProperty("hard", MoneySegmentation(RcClient.Instance.Rc.Money));
            SetUserProperty("soft", MoneySegmentation(RcClient.Instance.Rc.Golds));
            SetUserProperty("friends", RcClient.Instance.Rc.Friends.Count.ToString());
            SetUserProperty("xp", MoneySegmentation(RcClient.Instance.Rc.Xp));
          }

        public void SetUserProperty(string name, string value)
        {
            Firebase.Analytics.FirebaseAnalytics.SetUserProperty(name, value);
        }

        public void OnBuyHat(string name, int price, bool isHardPrice, bool isVip)
        {
            int nHard = 0;
            int nSoft = 0;

            // The price goes into exactly one of the two fields and the other stays 0. For
            // example, price 50 with isHardPrice true gives money 50, golds 0 and the event name
            // BuyHat_Prem.
            if (isHardPrice)
                nHard = price;
            else
                nSoft = price;

            if(!isHardPrice)
                CustomEvent("BuyHat", new Dictionary<string, object> { { "name", name }, { "money", nHard }, { "golds", nSoft }, { "vip", isVip} });
            else
                CustomEvent("BuyHat_Prem", new Dictionary<string, object> { { "name", name }, { "money", nHard }, { "golds", nSoft }, { "vip", isVip } });
        }

        public void OnLobbyRestart(string name, string err)
        {
            // The language value is the name of Unity's SystemLanguage enum value, such as
            // English.
            CustomEvent("LobbyRestart", new Dictionary<string, object> { { "name", name }, { "error", err }, { "language", UnityEngine.Application.systemLanguage.ToString() } });
        }

        public void OnBuyWeapon(int id)
        {
            CustomEvent("buy_consumable", new Dictionary<string, object> { { "id", id } });
        }

        public void OnBuyParachute(string name, int price, bool isHardPrice, bool isVip)
        {
            int nHard = 0;
            int nSoft = 0;

            // Splits the price the same way as OnBuyHat, under the event names BuyParachute and
            // BuyParachute_Prem.
            if (isHardPrice)
                nHard = price;
            else
                nSoft = price;


            if (!isHardPrice)
                CustomEvent("BuyParachute", new Dictionary<string, object> { { "name", name }, { "money", nHard }, { "golds", nSoft }, { "vip", isVip } });
            else
                CustomEvent("BuyParachute_Prem", new Dictionary<string, object> { { "name", name }, { "money", nHard }, { "golds", nSoft }, { "vip", isVip } });
        }

        /// <summary>
        /// AdsManager.Show passes 0 when no network is ready, 1 for the non-Unity branch and 2 when
        /// Unity Ads shows the "video" placement. The code is sent as a string.
        /// </summary>
        public void OnRequestShowAds(int networkReady)
        {
            CustomEvent("RequestShowAds", new Dictionary<string, object> { { "networkId", networkReady.ToString() }, { "language", UnityEngine.Application.systemLanguage.ToString() } });
        }

        public void OnDisconnectFromBattle(string serverName)
        {
            CustomEvent("DisconnectFromBattle", new Dictionary<string, object> { { "server", serverName }, { "language", UnityEngine.Application.systemLanguage.ToString() } });
        }

        public void SetCurrentScreen(string screenName, string className)
        {
            Firebase.Analytics.FirebaseAnalytics.SetCurrentScreen(screenName, className);
        }

        public void OnShowOurBanner()
        {
            CustomEvent("ShowOurBanner", new Dictionary<string, object> { { "language", UnityEngine.Application.systemLanguage.ToString() } });
        }

        /// <summary>
        /// Returns the label of the first threshold the count is below. For example, 120 gives
        /// "&lt; 250", 9999 gives "&lt; 10k" and 100000 gives "&gt; 100k". Any negative count gives
        /// "&lt; 10".
        /// </summary>
        private string MoneySegmentation(int count)
        {
            if (count < 10)
                return "< 10";

            if (count < 50)
                return "< 50";

            if (count < 100)
                return "< 100";

            if (count < 250)
                return "< 250";

            if (count < 500)  
                return "< 500";

            if (count < 800)
                return "< 800";

            if (count < 1000)
                return "< 1000";

            if (count < 1500)
                return "< 1500";

            if (count < 2000)
                return "< 2000";

            if (count < 4000)
                return "< 4000";

            if (count < 8000)
                return "< 8000";

            if (count < 10000)
                return "< 10k";

            if (count < 50000)
                return "< 50k";

            if (count < 100000)
                return "< 100k";

            return "> 100k";
        }

        /// <summary>
        /// Every value in param must be non-null, because GetType is called on each one below.
        /// </summary>
        void CustomEvent(string name, Dictionary<string, object> param)
        {
            UnityEngine.Analytics.Analytics.CustomEvent(name, param);

            Fabric.Answers.Answers.LogCustom(name, param);

            // GameAnalytics gets a single design-event string: the event name, then ":value" for
            // each string-typed parameter in dictionary enumeration order. Ints and bools are left
            // out, so OnBuyHat with name "cap" yields "BuyHat:cap".
            string message = name;

            foreach (var pair in param)
            {
                if (pair.Value.GetType() == typeof(string))
                    message += ":" + (pair.Value as string);
            }

            GameAnalyticsSDK.GameAnalytics.NewDesignEvent(message);
        }
    }
}
