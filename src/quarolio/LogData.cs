/*
 * Pairs a log message with its stack trace. Init builds one, and Show writes the two as separate
 * console entries.
 */
using ET;
using Google.Protobuf;
using System;
using UnityEngine;

namespace quarolio
{
    public class LogData
    {
        public String output;

        public String stack;

        public static LogData Init(string o, string s)
        {
            return new LogData() { output = o, stack = s };
        }

        public void Show()
        {
            Debug.Log(output);
            Debug.Log(stack);
        }
    }
}
