/*
 * Declares the request verb choice and a generic response envelope pairing an error code with
 * typed data.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace quarolio
{
    public enum HttpMethod
    {
        Get,
        Post,
    }

    [Serializable]
    public struct HttpResponse<T>
    {
        public int ecode;
        public T data;
    }
}
