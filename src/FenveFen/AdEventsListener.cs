/*
 * Keeps, for each ad type and each ad network, the most recent availability reported through the
 * AdsInterop events, and re-broadcasts every report. One persistent instance subscribes to the
 * four AdsInterop events in Awake. Each handler tags the report with its EventSource and funnels
 * it into AdEvent, which updates the matching dictionary before raising OnAdEvent. Callers then
 * ask GetSrcReady for a yes/no answer or GetAdReady for the per-network table.
 */
using System.Collections.Generic;
using UnityEngine;
using FenveFen.AdsInterop;

namespace FenveFen
{
    public class AdEventsListener : MonoBehaviour
    {
        public enum EventSource
        {
            Banner,
            Interstitial,
            Rewarded,
            Native
        }

        /// <summary>
        /// Raised after the table is updated, with network name, ad type and availability, so a
        /// handler that calls GetSrcReady already sees the new value.
        /// </summary>
        public static System.Action<string, EventSource, bool> OnAdEvent;
        public static AdEventsListener Instance;

        /// <summary>
        /// Keyed by network name; each value is the last availability reported for that network,
        /// and entries are never removed here.
        /// </summary>
        private Dictionary<string, bool> banner_ready = new Dictionary<string, bool>();
        private Dictionary<string, bool> interstitial_ready = new Dictionary<string, bool>();
        private Dictionary<string, bool> native_ready = new Dictionary<string, bool>();
        private Dictionary<string, bool> rewarded_ready = new Dictionary<string, bool>();

        #region Init
        /// <summary>
        /// The first instance becomes the singleton, survives scene loads and subscribes; any later
        /// copy is destroyed without subscribing, so each report is recorded once.
        /// </summary>
        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(gameObject);
                Subscribe();
            }
            else
            {
                Debug.LogWarning("Not allowed multiple instances of AdEventsListener");
                Destroy(gameObject);
            }
        }

        private void Subscribe()
        {
            AdsInterop.AdsInterop.OnBannerEvent += AdsInterop_OnBannerEvent;
            AdsInterop.AdsInterop.OnInterstitialEvent += AdsInterop_OnInterEvent;
            AdsInterop.AdsInterop.OnNativeEvent += AdsInterop_OnNativeEvent;
            AdsInterop.AdsInterop.OnRewardedEvent += AdsInterop_OnRewardedEvent;
        }

        private void Unsubscribe()
        {
            AdsInterop.AdsInterop.OnBannerEvent -= AdsInterop_OnBannerEvent;
            AdsInterop.AdsInterop.OnInterstitialEvent -= AdsInterop_OnInterEvent;
            AdsInterop.AdsInterop.OnNativeEvent -= AdsInterop_OnNativeEvent;
            AdsInterop.AdsInterop.OnRewardedEvent -= AdsInterop_OnRewardedEvent;
        }
        #endregion

        #region Provider Events
        private void AdsInterop_OnRewardedEvent(string net, bool available)
        {
            AdEvent(net, EventSource.Rewarded, available);
        }

        private void AdsInterop_OnNativeEvent(string net, bool available)
        {
            AdEvent(net, EventSource.Native, available);
        }

        private void AdsInterop_OnInterEvent(string net, bool available)
        {
            AdEvent(net, EventSource.Interstitial, available);
        }

        private void AdsInterop_OnBannerEvent(string net, bool available)
        {
            AdEvent(net, EventSource.Banner, available);
        }
        #endregion
        private void AdEvent(string net, EventSource src, bool available)
        {
            Dictionary<string, bool> ad_collection = GetAdReady(src);
            // A network's first report adds it and later reports overwrite it, e.g. a banner
            // network reporting true then false leaves that entry false.
            if (!ad_collection.ContainsKey(net))
            {
                ad_collection.Add(net, available);
            }
            else
            {
                ad_collection[net] = available;
            }

            //notify new event
            if (OnAdEvent != null)
                OnAdEvent(net, src, available);
        }

        /// <summary>
        /// True as soon as any network for this ad type last reported available; false for an empty
        /// table or when all entries are false.
        /// </summary>
        public bool GetSrcReady(EventSource src)
        {
            bool any_src_avail = false;
            Dictionary<string, bool> ad_collection = GetAdReady(src);
            foreach (var record in ad_collection)
            {
                if (record.Value) //special case: at least one network available
                {
                    any_src_avail = true;
                    break;
                }
            }
            return any_src_avail;
        }

        /// <summary>
        /// Returns the live internal dictionary, not a copy, so changes made by a caller alter the
        /// recorded state.
        /// </summary>
        public Dictionary<string, bool> GetAdReady(EventSource src)
        {
            // Only an EventSource value outside the four members leaves this fresh empty
            // dictionary as the result.
            Dictionary<string, bool> ad_collection = new Dictionary<string, bool>();
            switch (src)
            {
                case EventSource.Banner:
                    ad_collection = banner_ready;
                    break;
                case EventSource.Interstitial:
                    ad_collection = interstitial_ready;
                    break;
                case EventSource.Native:
                    ad_collection = native_ready;
                    break;
                case EventSource.Rewarded:
                    ad_collection = rewarded_ready;
                    break;
            }
            return ad_collection;
        }
    }

}
