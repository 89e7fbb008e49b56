using System;
using System.Globalization;
using UnityEngine;

namespace AW.Conf
{
    // The game's own settings, kept in PlayerPrefs under their key's name; an unset one reads as the type's default.
    public static class GamePrefs
    {
        public enum Key
        {
            FirstPlay
        }

        public static T Get<T>(Key key)
        {
            string name = key.ToString();
            return PlayerPrefs.HasKey(name) ? (T)Convert.ChangeType(PlayerPrefs.GetString(name), typeof(T), CultureInfo.InvariantCulture) : default(T);
        }

        public static void Set<T>(Key key, T value)
        {
            PlayerPrefs.SetString(key.ToString(), Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}
