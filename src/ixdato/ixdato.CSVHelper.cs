using System;
using System.Collections.Generic;
using UnityEngine;

namespace ixdato
{
	public class CSVHelper
	{
		/// <summary>
		/// Splits a table line into its cells.
		/// </summary>
		private const char mSeparate = '|';
		/// <summary>
		/// A second separator, different from the cell separator, so one cell can hold a list
		/// without being split into extra cells.
		/// </summary>
		private const char mSubSeparate = '&';
		private const int mTableNameIndex = 0;

		public const bool includeType = false;
		public const bool includeDescription = true;

		public static int GetDataCount(string csvName)
		{
			return 0;
		}

		private static int GetDataIndex()
		{
			return 0;
		}

		public static string ReadCSV(string csvName)
		{
			return null;
		}

		private static string ReadString(string path)
		{
			return null;
		}

		/// <summary>
		/// When the caller passes no encoding, the text is written as GB2312.
		/// </summary>
		public static void WriteCSV(string csvName, string content, string encode = "GB2312")
		{
		}

		private static void WriteString(string path, string content, string encode)
		{
		}

		public static string GetCSVContent<T>(Dictionary<int, T> dict) where T : CSVDataBase, new()
		{
			return null;
		}
		
		/// <summary>
		/// The new() constraint lets a fresh T be created for each row without knowing its type.
		/// </summary>
		public static Dictionary<int, T> GetTableData<T> (string csvTableStr) where T : CSVDataBase, new()
		{
			return null;
		}

		private static Dictionary<string, List<string>> ReadDataToDict(string[] lines, int dataIndex)
		{
			return null;
		}

		public static int GetInt(string dText)
		{
			return 0;
		}

		public static string GetString(string dText)
		{
			return null;
		}

		public static float GetFloat(string dText)
		{
			return 0;
		}

		public static bool GetBool(string dText)
		{
			return false;
		}

		public static Vector3 GetVecter3(string dText)
		{
			return new Vector3();
		}

		public static string SetVecter3(System.Object array)
		{
			return null;
		}

		public static Vector3[] GetVecter3Array(string dText)
		{
			return null;
		}

		public static int[] GetIntArray(string dText)
		{
			return null;
		}

		public static float[] GetFloatArray(string dText)
		{
			return null;
		}

		public static string[] GetStringArray(string dText)
		{
			return null;
		}

		public static string SetArrayToString(System.Object array)
		{
			return null;
		}

		public static string SetArrayToInt(System.Object array)
		{
			return null;
		}

		public static string SetArrayToFloat(System.Object array)
		{
			return null;
		}

		public static string SetArrayToVecter3(System.Object array)
		{
			return null;
		}

		public static string GetTypeName(string type)
		{
			return null;
		}
	}
}
