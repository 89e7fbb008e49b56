/*
 * Sends analytics events to the backend and keeps the player's country and ids in PlayerPrefs.
 * Init runs once per instance: it starts the geo lookup chain and, until a sign-up event has been
 * recorded as sent, sends a sign-up event. Each LogEvent overload fills in a GMSEvent and passes
 * it to the Send coroutine, which posts it as JSON. An event whose post fails is appended as one
 * line to a PlayerPrefs queue. Update pops one queued event every RESEND_INTERVAL seconds and
 * sends it the same way, so an event that fails again goes back to the end of the queue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace quarolio
{
    public class GMS : PersistentSingleton<GMS>
    {
        /// <summary>
        /// Set by the first Init call so that later calls return at once. It is not stored in
        /// PlayerPrefs.
        /// </summary>
        private bool hasInit;
        private NetworkReachability _lastNetworkState;
        /// <summary>
        /// Time.time of the last ResendEvent call. Because it starts at 0, the first automatic
        /// resend comes once Time.time reaches RESEND_INTERVAL.
        /// </summary>
        private float lastResendTime;
        // The geo services are asked at the backend's address too (the GAME_SERVER_URL setting).
        public static string URL_GEO1 { get { return UrlManager.BaseUrl + "geo1/json"; } }
        public static string URL_GEO2 { get { return UrlManager.BaseUrl + "geo2/json"; } }
        public const string RESEND_EVTS_KEY = "RESEND_EVTS_KEY";
        public const string ADUNIT_IMPS_KEY = "ADUNIT_IMPS";
        public const int GAME_ID = 1;
        public const string ATTR_KEY = "ATTRIBUTION";

        private Dictionary<string, int> attr2Id;
        private string _geo;

        // Events go to the backend's address (the GAME_SERVER_URL setting).
        public static string URI { get { return UrlManager.BaseUrl + "gms2"; } }
        public const float RESEND_INTERVAL = 10f;
        public const string URI_AD = "https://sw.metrics.example/ad";
        public const string URI_GEO = "https://sw.metrics.example/geo.php";
        public const string URI_DT = "https://sw.metrics.example/dt";
        public const string URI_IMP = "https://sw.metrics.example/swadimp";
        private const string UID_KEY = "GMS_UID_NEW2";
        private const string ADID_KEY = "GMS_ADID";
        private const string GEO_KEY = "GMS_GEO";
        private const string SESSION_DURATION_KEY = "GMS_SESSION_DURATION";
        private const string BATTLE_DURATION_KEY = "GMS_BATTLE_DURATION";
        private const string SIGNUP_KEY = "GMS_SIGNUP";
        private const string GMS_EVTS_KEY = "GMS_EVENTS";
        public const int EVT_SIGNUP = 1;
        public const int EVT_TICK = 2;
        public const int EVT_FOCUS_GAIN = 3;
        public const int EVT_FOCUS_LOSE = 4;
        public const int GMS_VER = 1;

        private void Start()
        {
        }

        // The queued events are sent again, one every RESEND_INTERVAL seconds.
        private void Update()
        {
            if (Time.time - lastResendTime >= RESEND_INTERVAL)
            {
                ResendEvent();
            }
        }

        // Starts the analytics once: the geo lookup, and the sign-up event until one was sent.
        public void Init()
        {
            if (hasInit)
            {
                return;
            }
            hasInit = true;
            _lastNetworkState = Application.internetReachability;
            RequestGeo();
            if (!SignupSuccess)
            {
                Signup(ADID, AndroidId);
            }
        }

        /// <summary>
        /// Set only by a successful lookup in this run and never stored, so it starts false each
        /// run even while Geo still holds a country from earlier.
        /// </summary>
        public bool GeoUpdated
        {
            get;
            private set;
        }

        public string URL_GEO3
        {
            get { return null; }
        }

        // Asks the first geo service for the player's country, then the second; when both fail
        // the stored country stays and GeoUpdated stays false.
        public void RequestGeo()
        {
            TryGeo1(UpdateGeo, () => TryGeo2(UpdateGeo, () => Debug.LogWarning("GMS: geo lookup failed, country stays " + Geo)));
        }

        private void TryGeo1(Action<string> onSuccess, Action onFail)
        {
            StartCoroutine(GetGeo(URL_GEO1, reply => reply.countryCode, onSuccess, onFail));
        }

        private void TryGeo2(Action<string> onSuccess, Action onFail)
        {
            StartCoroutine(GetGeo(URL_GEO2, reply => reply.country, onSuccess, onFail));
        }

        [Serializable]
        private class GeoReply
        {
            public string countryCode;
            public string country;
        }

        // The two services name the country's code differently (countryCode, country).
        private System.Collections.IEnumerator GetGeo(string url, Func<GeoReply, string> codeOf, Action<string> onSuccess, Action onFail)
        {
            UnityEngine.Networking.UnityWebRequest req = UnityEngine.Networking.UnityWebRequest.Get(url);
            yield return req.SendWebRequest();
            // A failed request, or a reply whose field for this service is missing or empty, gives
            // no code and so takes the onFail branch.
            string code = req.result == UnityEngine.Networking.UnityWebRequest.Result.Success ? codeOf(JsonUtility.FromJson<GeoReply>(req.downloadHandler.text)) : null;
            if (string.IsNullOrEmpty(code))
            {
                onFail();
            }
            else
            {
                onSuccess(code);
            }
        }

        private void UpdateGeo(string country)
        {
            // Geo is written to PlayerPrefs before the flag is raised, so a reader that sees
            // GeoUpdated true also sees the new country.
            Geo = country;
            GeoUpdated = true;
        }

        private void RequestDatetime()
        {
        }

        public void LogEvent(int evtCode, string evtData, Action<bool> Respond)
        {
            // Current Unix time in whole seconds, narrowed to int.
            LogEvent((int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), evtCode, evtData, Respond);
        }

        public void LogEvent(int timestamp, int evtCode, string evtData, Action<bool> Respond)
        {
            // Every event carries the persistent UID, the stored ad id, the test group, the app
            // version and the GMS_VER schema number.
            GMSEvent evt = new GMSEvent { uid = UID, ad_id = ADID, abtest_id = ABTestId, game_ver = Application.version, evt_code = evtCode, evt_data = evtData, addtime = timestamp, gms_ver = GMS_VER };
            LogEvent(evt, Respond);
        }

        public void LogEvent(GMSEvent evt, Action<bool> Respond)
        {
            StartCoroutine(Send(evt, Respond));
        }

        // Posts the event as JSON; on a network failure it waits in the resend queue.
        private System.Collections.IEnumerator Send(GMSEvent evt, Action<bool> Respond)
        {
            UnityEngine.Networking.UnityWebRequest req = UnityEngine.Networking.UnityWebRequest.Post(URI, JsonUtility.ToJson(evt));
            yield return req.SendWebRequest();
            bool ok = req.result == UnityEngine.Networking.UnityWebRequest.Result.Success;
            if (!ok)
            {
                // The event is queued before Respond runs, so a caller told false already has its
                // event waiting for resend.
                PushResendEvt(evt);
            }
            // Resends pass a null Respond. A sign-up that succeeds only on resend therefore never
            // sets SignupSuccess.
            Respond?.Invoke(ok);
        }

        public void ResendEvent()
        {
            // The timer restarts even when the queue is empty. An outside call also moves the next
            // automatic resend RESEND_INTERVAL seconds later.
            lastResendTime = Time.time;
            GMSEvent evt;
            if (TryPopResendEvt(out evt))
            {
                LogEvent(evt, null);
            }
        }

        private void PushResendEvt(GMSEvent evt)
        {
            // ToJson without pretty print writes the event on one line, which keeps the
            // newline-delimited queue at one event per line.
            PushLine(RESEND_EVTS_KEY, JsonUtility.ToJson(evt));
        }

        private bool TryPopResendEvt(out GMSEvent evt)
        {
            evt = default(GMSEvent);
            string line;
            if (!TryPopLine(RESEND_EVTS_KEY, out line))
            {
                return false;
            }
            // The popped line is already gone from PlayerPrefs. If this send fails, Send appends
            // the event again at the end.
            evt = JsonUtility.FromJson<GMSEvent>(line);
            return true;
        }

        private void ReportAdImp()
        {
        }

        private void PushLine(string key, string line, char delimiter = '\n')
        {
            string lines = PlayerPrefs.GetString(key, string.Empty);
            // No delimiter goes before the first line. Starting empty, pushing a gives "a", and
            // then pushing b gives "a\nb".
            PlayerPrefs.SetString(key, lines.Length == 0 ? line : lines + delimiter + line);
        }

        private bool TryPopLine(string key, out string line, char delimiter = '\n')
        {
            line = null;
            string lines = PlayerPrefs.GetString(key, string.Empty);
            if (lines.Length == 0)
            {
                return false;
            }
            // Pops the oldest line, first in, first out. From "a\nb" it returns a and stores "b".
            // A string with no delimiter is the last line, and the key is left empty.
            int end = lines.IndexOf(delimiter);
            line = end < 0 ? lines : lines.Substring(0, end);
            PlayerPrefs.SetString(key, end < 0 ? string.Empty : lines.Substring(end + 1));
            return true;
        }

        private void OnNetworkStateChanged(NetworkReachability prev, NetworkReachability curr)
        {
        }

        private string ADID
        {
            // Empty string when no value is stored under ADID_KEY.
            get { return PlayerPrefs.GetString(ADID_KEY, string.Empty); }
        }

        public string UID
        {
            get
            {
                // Created on the first read and reused after that. The "N" format is 32 hex digits
                // without hyphens.
                if (!PlayerPrefs.HasKey(UID_KEY))
                {
                    PlayerPrefs.SetString(UID_KEY, Guid.NewGuid().ToString("N"));
                }
                return PlayerPrefs.GetString(UID_KEY);
            }
        }

        private int ABTestId
        {
            get { return ContrastTest.testGroupId; }
        }

        // The sign-up event; once it is sent, later starts skip it (a failed one waits in the resend queue).
        private void Signup(string adid, string androidIdMd5)
        {
            // evt_data is the ad id and the hashed device id joined by a comma, e.g. ",0aff…" when
            // no ad id is stored. A failed send stores false, so the next Init sends it again.
            LogEvent(EVT_SIGNUP, adid + "," + androidIdMd5, ok => SignupSuccess = ok);
        }

        private bool SignupSuccess
        {
            // A stored value other than 1, or no value at all, counts as not signed up.
            get { return PlayerPrefs.GetInt(SIGNUP_KEY, 0) == 1; }
            set { PlayerPrefs.SetInt(SIGNUP_KEY, value ? 1 : 0); }
        }

        private int AppStartupCount
        {
            get { return 0; }
        }

        private void IncreaseAppStartupCount()
        {
        }

        // The MD5 of the device's id, in hex.
        private string AndroidId
        {
            get
            {
                // BitConverter writes each byte as two hex digits joined by hyphens, e.g. "0A-FF".
                // Removing the hyphens and lowering the case gives "0aff", which is 32 characters
                // for the 16-byte hash.
                using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                    return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(SystemInfo.deviceUniqueIdentifier))).Replace("-", "").ToLowerInvariant();
            }
        }

        private void InitTalkingData()
        {
        }

        public string Geo
        {
            // Empty until a lookup succeeds or a caller sets it. Unlike GeoUpdated, it persists
            // across runs.
            get { return PlayerPrefs.GetString(GEO_KEY, string.Empty); }
            set { PlayerPrefs.SetString(GEO_KEY, value); }
        }

        public bool IsChinese
        {
            get { return false; }
        }
    }
}
