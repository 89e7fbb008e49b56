/*
 * Wraps Unity logging so that the calls vanish from builds that define neither UNITY_EDITOR nor
 * DEBUG. Every method carries both Conditional attributes, so the compiler drops each call,
 * including evaluation of its arguments, unless the calling code is compiled with one of those
 * symbols. The plain Log, LogWarning and LogError overloads forward the message to
 * UnityEngine.Debug. The color constants serve as default arguments.
 */
using Debug = UnityEngine.Debug;
using System;
using UnityEngine;
using System.Diagnostics;

namespace VELVEREN.Util
{
	public class DebugEx
	{
        /// <summary>
        /// The two attributes combine as an OR, so defining either symbol where the call is
        /// compiled keeps the call. Conditional needs a void return, so any method added here must
        /// also return void.
        /// </summary>
        [Conditional("UNITY_EDITOR")]
        [Conditional("DEBUG")]
        public static void Log(string message, string color = GREEN)
        {
            Debug.Log(message);
        }

        [Conditional("UNITY_EDITOR")]
        [Conditional("DEBUG")]
        public static void Log(object message, UnityEngine.Object context, string color = GREEN)
        {
        }

        [Conditional("UNITY_EDITOR")]
        [Conditional("DEBUG")]
        public static void LogWarning(string message, string color = YELLOW)
        {
            Debug.LogWarning(message);
        }

        [Conditional("UNITY_EDITOR")]
        [Conditional("DEBUG")]
        public static void LogWarning(string message, UnityEngine.Object context, string color = YELLOW)
        {
        }

        [Conditional("UNITY_EDITOR")]
        [Conditional("DEBUG")]
        public static void LogError(string message, string color = RED)
        {
            Debug.LogError(message);
        }

        [Conditional("UNITY_EDITOR")]
        [Conditional("DEBUG")]
        public static void LogError(string message, UnityEngine.Object context, string color = RED)
        {
        }

        [Conditional("UNITY_EDITOR")]
        [Conditional("DEBUG")]
        public static void LogException(Exception message)
        {
        }

        [Conditional("UNITY_EDITOR")]
        [Conditional("DEBUG")]
        public static void LogException(Exception message, UnityEngine.Object context)
        {
        }

        [Conditional("UNITY_EDITOR")]
        [Conditional("DEBUG")]
        public static void Break()
        {
        }

        [Conditional("UNITY_EDITOR")]
        [Conditional("DEBUG")]
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
        [Conditional("UNITY_EDITOR")]
        [Conditional("DEBUG")]
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        [Conditional("UNITY_EDITOR")]
        [Conditional("DEBUG")]
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }

        [Conditional("UNITY_EDITOR")]
        [Conditional("DEBUG")]
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest)
        {
        }

        private const string STR_CHECK = "UNITY_EDITOR";

        private const string SUB_CHECK = "DEBUG";

        /// <summary>
        /// These constants are used as default parameter values, so they are copied into each
        /// caller's compiled call. Changing them means rebuilding the callers.
        /// </summary>
        public const string RED = "red";
        public const string GREEN = "green";
        public const string YELLOW = "yellow";
        public const string PURPLE = "purple";

        private static bool EnableDebug;
    }
}
