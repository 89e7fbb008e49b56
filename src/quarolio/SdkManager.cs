/*
 * Serializable payload shapes for two IP geolocation lookups and for an ad impression record.
 * Every field is a public string, and each field name matches its payload key, so a name-based
 * JSON reader can fill them directly. These types carry data only and have no behavior.
 */
using System;
using Firebase;
using Firebase.Analytics;
using UnityEngine;

namespace quarolio
{
    [Serializable]
    public struct IPAPIGeo
    {
        public string status;
        public string country;
        public string countryCode;
        public string region;
        public string regionName;
        public string city;
        public string timezone;
        public string isp;
    }

    [Serializable]
    public struct IPInfoGeo
    {
        public string ip;
        public string city;
        public string region;
        public string country;
        public string timezone;
    }

    [Serializable]
    public class ImpressionObject
    {
        public string adunit_id;
        public string adunit_name;
        public string adunit_format;
        public string id;
        public string currency;
        /// <summary>
        /// Revenue arrives as text, so callers must parse it before doing any arithmetic.
        /// </summary>
        public string publisher_revenue;
        public string network_name;
        public string network_placement_id;
        public string adgroup_id;
        public string adgroup_name;
        public string adgroup_type;
        public string adgroup_priority;
        public string country;
        public string precision;
    }
}
