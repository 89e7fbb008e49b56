using ixdato.model;
using Facebook.Unity;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.Networking;
using ixdato;
using Debug = ixdato.debug.Debug;

namespace quarolio
{
    public class AWSEvent
    {
        /// <summary>
        /// The base URI ends in a slash, so a path appended to it must not start with one.
        /// </summary>
        public const string URI = "https://events.example/event/";
        public const string PHONE_PLATFORM = "android";

        //社交登录信息
        public static void LogLogin()
        {
        }

        public static void LogTickEvent()
        {
        }

        private static void Report(object evt)
        {
        }

        public static string Evt2Json(object evt)
        {
            return "";
        }
    }
}
