/*
 * Shared helpers for the ad code. MessageBox keeps the kinds of open message boxes in one set,
 * AppStartupProxy keeps a single Showing flag that OnStartup sets and HidePanel clears
 * (DialogHelper.AppStartupDialog.HideDialog reaches it the same way), and Messenger is a static
 * event bus that keeps one combined delegate per event name. The remaining classes only hold
 * constants or read the player's progress from PlayerProxy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AW.UI;

namespace quarolio
{
    // The message boxes open now, by kind.
    public class MessageBox
    {
        private static readonly MessageBox ins = new MessageBox();
        /// <summary>
        /// Callers add and remove kinds directly. As a set it holds each kind once, so adding a
        /// kind twice and removing it once leaves it counted as closed.
        /// </summary>
        public readonly HashSet<MessageBoxType> Open = new HashSet<MessageBoxType>();

        public static MessageBox GetIns()
        {
            return ins;
        }

        public bool HasMessageBox(MessageBoxType type)
        {
            return Open.Contains(type);
        }
    }

    // The startup ad panel: shown on the first launches before the no-ad level is passed.
    public class AppStartupProxy
    {
        public static AppStartupProxy Ins { get; } = new AppStartupProxy();
        public bool IsAppPveRecessLock;
        public bool Showing { get; private set; }

        public bool IsOverNoAdLevel
        {
            // The comparison includes the no-ad level itself: with noAdLevel 5, an OpenedMaxLevel
            // of 5 already gives true.
            get { return VELVEREN.Data.PlayerProxy.Instance.OpenedMaxLevel >= AdPerception.noAdLevel; }
        }

        public void OnStartup()
        {
            Showing = true;
        }

        public void HidePanel()
        {
            Showing = false;
        }
    }

    // The dialogs the ads open.
    public static class DialogHelper
    {
        public static class AppStartupDialog
        {
            public static void HideDialog()
            {
                AppStartupProxy.Ins.HidePanel();
            }
        }
    }

    public static class DeviceHelper
    {
        // A tall notched screen (height / width of 2 or more in portrait).
        public static bool IphoneX
        {
            // Taking max over min makes the test the same in portrait and landscape. For example,
            // 1125x2436 gives 2.17 (true) and 1080x1920 gives 1.78 (false). The width check gives
            // false while the screen size is still 0.
            get { return Screen.width > 0 && (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height) >= 2f; }
        }
    }

    public static class ConfigConst
    {
        public const string Battle_NoAd = "Battle_NoAd";
    }

    public static class PrefsName
    {
        public const string RECESS_BANNER_LEVEL = "RECESS_BANNER_LEVEL";
        public const string RECESS_NO_AD_COUNT = "RECESS_NO_AD_COUNT";
    }

    public static class OpenChapterHelper
    {
        // The highest chapter the player has opened (at least the first).
        public static int GetMaxOpenChapterIndex()
        {
            // Mathf.Max turns an index of 0 or below into 1, so callers always get a chapter of at
            // least 1.
            return Mathf.Max(1, VELVEREN.Data.PlayerProxy.Instance.OpenedChapterIndex);
        }
    }

    public static class MessengerEvents
    {
        public const string ON_BATTLE_END_AD = "ON_BATTLE_END_AD";
    }

    // Named events with listeners: Broadcast calls every listener of the name.
    public static class Messenger
    {
        private static readonly Dictionary<string, Delegate> listeners = new Dictionary<string, Delegate>();

        public static void AddListener<T>(string name, Action<T> listener)
        {
            Delegate d;
            listeners.TryGetValue(name, out d);
            // Combining with null (a name's first listener) gives the listener alone. Adding the
            // same listener twice makes it run twice per broadcast. Registering a different T
            // under a name that is already used throws, because Delegate.Combine needs the same
            // delegate type.
            listeners[name] = Delegate.Combine(d, listener);
        }

        public static void RemoveListener<T>(string name, Action<T> listener)
        {
            Delegate d;
            if (listeners.TryGetValue(name, out d))
            {
                // After the last listener is removed, the name stays with a null delegate, which
                // Broadcast skips through its null check.
                listeners[name] = Delegate.Remove(d, listener);
            }
        }

        /// <summary>
        /// A name with no entry does nothing. The listeners must have been added with the same T,
        /// otherwise the cast to Action&lt;T&gt; throws.
        /// </summary>
        public static void Broadcast<T>(string name, T arg)
        {
            Delegate d;
            if (listeners.TryGetValue(name, out d))
            {
                ((Action<T>)d)?.Invoke(arg);
            }
        }
    }
}
