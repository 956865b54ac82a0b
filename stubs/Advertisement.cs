// Stand-in for the Unity Ads SDK: no ad network is reached; a placement is ready only when set so,
// and each show is recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static readonly HashSet<string> s_ready = new HashSet<string>();

        public static readonly List<string> Shown = new List<string>();

        public static bool IsReady(string placementId)
        {
            return s_ready.Contains(placementId);
        }

        public static void SetReady(string placementId, bool ready)
        {
            if (ready)
                s_ready.Add(placementId);
            else
                s_ready.Remove(placementId);
        }

        public static void Show(string placementId)
        {
            Shown.Add(placementId);
            Console.WriteLine("Ads: show " + placementId);
        }
    }
}
