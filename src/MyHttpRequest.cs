/*
 * Requests run as coroutines on one hidden object that the first call creates and that is kept
 * across scene loads. Each call serializes its request, waits for the POST, and then treats a
 * transport failure, a parse failure or a null reply as an error. The reply callback runs only
 * when no error text was set, so a caller that passes no error callback hears nothing of a
 * failure.
 */
using System;
using System.Collections;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

// Posts a request to the backend as JSON and hands the reply, read as the asked type, to the caller on a later frame; a failed call goes to the error callback.
public static class MyHttpRequest
{
    public class HttpError
    {
        public long Code;
        public string Msg;
    }

    private class Runner : MonoBehaviour
    {
    }

    /// <summary>
    /// Null until the first request creates it; every later request reuses it.
    /// </summary>
    private static Runner runner;

    public static void GetHttpData<T>(string url, object request, Action<T> onReply, Action<HttpError> onError = null)
    {
        if (runner == null)
        {
            GameObject go = new GameObject("MyHttpRequest");
            UnityEngine.Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<Runner>();
        }
        runner.StartCoroutine(Send(url, request, onReply, onError));
    }

    private static IEnumerator Send<T>(string url, object request, Action<T> onReply, Action<HttpError> onError)
    {
        UnityWebRequest web = new UnityWebRequest(url, "POST");
        web.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request))) { contentType = "application/json" };
        web.downloadHandler = new DownloadHandlerBuffer();
        yield return web.SendWebRequest();
        T reply = default(T);
        string error = web.error;
        if (web.result == UnityWebRequest.Result.Success)
        {
            try
            {
                reply = JsonConvert.DeserializeObject<T>(web.downloadHandler.text);
            }
            catch (JsonException e)
            {
                error = "bad reply: " + e.Message;
            }
            // A body of "null" deserializes to null for a reference type and so counts as a
            // failure. For a value type, reply is never null, so this check cannot fire.
            if (reply == null && error == null)
            {
                error = "empty reply";
            }
        }
        web.Dispose();
        if (error != null)
        {
            if (onError != null)
            {
                onError(new HttpError { Code = web.responseCode, Msg = error });
            }
        }
        else
        {
            onReply(reply);
        }
    }
}
