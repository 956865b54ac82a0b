// Stand-ins for the analytics SDKs (Unity Analytics, Fabric Answers, GameAnalytics, Firebase
// Analytics): each writes to standard output what it would send.
using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void SetUserId(string userId)
        {
            Console.WriteLine("Analytics user: " + userId);
        }

        /// <summary>
        /// Returns nothing, where Unity's Analytics.CustomEvent returns an AnalyticsResult telling
        /// whether the event was accepted.
        /// </summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Console.WriteLine("Analytics event: " + customEventName + Fabric.Answers.Answers.Format(eventData));
        }
    }
}

namespace Fabric.Answers
{
    public static class Answers
    {
        public static void LogCustom(string eventName, IDictionary<string, object> customAttributes)
        {
            Console.WriteLine("Answers event: " + eventName + Format(customAttributes));
        }

        internal static string Format(IDictionary<string, object> attributes)
        {
            string text = "";
            foreach (KeyValuePair<string, object> pair in attributes)
            {
                text += " " + pair.Key + "=" + pair.Value;
            }
            return text;
        }
    }
}

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            Console.WriteLine("GameAnalytics design event: " + eventName);
        }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void SetUserProperty(string name, string property)
        {
            Console.WriteLine("Firebase user property: " + name + "=" + property);
        }

        public static void SetCurrentScreen(string screenName, string screenClass)
        {
            Console.WriteLine("Firebase screen: " + screenName + " (" + screenClass + ")");
        }
    }
}
