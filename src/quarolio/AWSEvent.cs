/*
 * Sends login and tick events to an HTTP event endpoint. Each event is an AWSEventLoginEntity
 * holding the user id from GMS.Instance.UID, the app identifier, the platform, the app version and
 * a Unix-seconds creation time. It is serialized with JsonUtility and posted by a coroutine on
 * GMS.Instance, so a call returns before the request finishes.
 */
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
        /// Rebuilt on every read, so a change to UrlManager.BaseUrl applies to the next post.
        /// </summary>
        public static string URI { get { return UrlManager.BaseUrl + "event/"; } }
        public const string PHONE_PLATFORM = "android";

        //社交登录信息
        public static void LogLogin()
        {
            Report(new AWSEventLoginEntity { name = "login", uid = GMS.Instance.UID, uid_field = "gms_uid", app_name = Application.identifier, phone_platform = PHONE_PLATFORM, version = Application.version, created = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
        }

        public static void LogTickEvent()
        {
            // Same record as the login event apart from name, so the receiver tells the two apart
            // by name alone.
            Report(new AWSEventLoginEntity { name = "tick", uid = GMS.Instance.UID, uid_field = "gms_uid", app_name = Application.identifier, phone_platform = PHONE_PLATFORM, version = Application.version, created = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
        }

        // Posts the event as JSON; a failed post is logged and dropped.
        private static void Report(object evt)
        {
            GMS.Instance.StartCoroutine(Post(Evt2Json(evt)));
        }

        private static System.Collections.IEnumerator Post(string json)
        {
            UnityWebRequest req = UnityWebRequest.Post(URI, json);
            // Set before sending so the receiver reads the body as JSON.
            req.SetRequestHeader("Content-Type", "application/json");
            // Suspends the coroutine across frames until the request completes.
            yield return req.SendWebRequest();
            // Connection, protocol and data errors all land here; none is retried.
            if (req.result != UnityWebRequest.Result.Success)
            {
                UnityEngine.Debug.LogWarning("AWS event not sent: " + req.error);
            }
        }

        public static string Evt2Json(object evt)
        {
            return JsonUtility.ToJson(evt);
        }
    }
}
