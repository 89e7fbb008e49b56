/*
 * Writes messages to the Unity console under a channel name, errors through LogError.
 */
using UnityEngine;

namespace VELVEREN.Util.Log
{
    // A named log channel; tags are shown before the message.
    public class LogX
    {
        public static readonly LogX InGame = new LogX("InGame");

        private readonly string _name;

        public LogX(string name)
        {
            _name = name;
        }

        public void Log(string message, params string[] tags)
        {
            Debug.Log(Format(message, tags));
        }

        public void Error(string message, params string[] tags)
        {
            Debug.LogError(Format(message, tags));
        }

        private string Format(string message, string[] tags)
        {
            // Each tag gets its own brackets: channel InGame, tags net and ui, message ok give
            // [InGame][net][ui] ok; with no tags the second brackets are empty.
            return "[" + _name + "][" + string.Join("][", tags) + "] " + message;
        }
    }
}
