/*
 * Converts between dictionaries of row objects keyed by id and '|'-separated text files in the
 * app's persistent data folder. GetCSVContent writes a names line, then a description line, then
 * one line per row, turning each attributed property into text. GetTableData splits the text into
 * lines, groups the cells by the header's column names, and fills a new T for each data line by
 * property name. Inside a cell, array items are joined with '&' and vector parts with ','. ReadCSV
 * and WriteCSV only add the file path and a code-page encoding around the text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace ixdato
{
	public class CSVHelper
	{
		private const char mSeparate = '|';
		private const char mSubSeparate = '&';
		private const int mTableNameIndex = 0;

		public const bool includeType = false;
		public const bool includeDescription = true;

		public static int GetDataCount(string csvName)
		{
			return 0;
		}

		// The names line, then the type and description lines that are included, then the rows.
		private static int GetDataIndex()
		{
			return mTableNameIndex + 1 + (includeType ? 1 : 0) + (includeDescription ? 1 : 0);
		}

		public static string ReadCSV(string csvName)
		{
			return ReadString(CSVPath(csvName));
		}

		private static string CSVPath(string csvName)
		{
			return Path.Combine(Application.persistentDataPath, csvName + ".csv");
		}

		private static string ReadString(string path)
		{
			// The provider is registered first so GetEncoding can resolve code-page encodings such
			// as GB2312, and reading always decodes as GB2312.
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			return File.ReadAllText(path, Encoding.GetEncoding("GB2312"));
		}

		public static void WriteCSV(string csvName, string content, string encode = "GB2312")
		{
			WriteString(CSVPath(csvName), content, encode);
		}

		private static void WriteString(string path, string content, string encode)
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			// Creates the folder if it does not exist yet, so the write can succeed.
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, content, Encoding.GetEncoding(encode));
		}

		private static PropertyInfo[] Columns(Type type)
		{
			// Only public properties carrying CSVInfoAttribute, inherited ones included, become
			// columns. Their order is not guaranteed, which is harmless because reading matches
			// cells by header name, not by position.
			return type.GetProperties().Where(p => p.IsDefined(typeof(CSVInfoAttribute), true)).ToArray();
		}

		public static string GetCSVContent<T>(Dictionary<int, T> dict) where T : CSVDataBase, new()
		{
			PropertyInfo[] columns = Columns(typeof(T));
			StringBuilder content = new StringBuilder();
			content.AppendLine(string.Join(mSeparate.ToString(), columns.Select(p => p.Name)));
			// This second line matches includeDescription being true, so GetDataIndex skips
			// exactly these two lines on read. Changing either constant without changing this
			// writer shifts every row.
			content.AppendLine(string.Join(mSeparate.ToString(), columns.Select(p => p.GetCustomAttribute<CSVInfoAttribute>().Description)));
			foreach (T row in dict.Values)
			{
				// Cell text must not contain '|', or it splits into extra cells on read. Null
				// properties come out as empty text.
				content.AppendLine(string.Join(mSeparate.ToString(), columns.Select(p => SetValue(p.GetValue(row)))));
			}
			return content.ToString();
		}

		private static string SetValue(object value)
		{
			if (value is Vector3)
				return SetVecter3(value);
			if (value is int[])
				return SetArrayToInt(value);
			if (value is float[])
				return SetArrayToFloat(value);
			if (value is string[])
				return SetArrayToString(value);
			if (value is Vector3[])
				return SetArrayToVecter3(value);
			// Everything else falls through here. A bool is written as True or False, which
			// GetBool reads back. A null is written empty and reads back as 0, null or false.
			// Invariant formatting keeps '.' as the decimal point whatever the locale.
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		private static object GetValue(Type type, string text)
		{
			if (type == typeof(int))
				return GetInt(text);
			if (type == typeof(float))
				return GetFloat(text);
			if (type == typeof(bool))
				return GetBool(text);
			if (type == typeof(Vector3))
				return GetVecter3(text);
			if (type == typeof(int[]))
				return GetIntArray(text);
			if (type == typeof(float[]))
				return GetFloatArray(text);
			if (type == typeof(string[]))
				return GetStringArray(text);
			if (type == typeof(Vector3[]))
				return GetVecter3Array(text);
			// Unlisted property types get the raw string, so this fallback works only for string
			// properties.
			return GetString(text);
		}
		
		public static Dictionary<int, T> GetTableData<T> (string csvTableStr) where T : CSVDataBase, new()
		{
			// Blank lines, including a trailing newline, are dropped and '\r' is removed, so both
			// \n and \r\n files parse. The text must still contain the names line.
			string[] lines = csvTableStr.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray();
			Dictionary<string, List<string>> cells = ReadDataToDict(lines, GetDataIndex());
			Dictionary<int, T> table = new Dictionary<int, T>();
			PropertyInfo[] columns = Columns(typeof(T));
			// One object is built per data line. For example, with 5 non-blank lines and a data
			// index of 2, rows 0 to 2 are built.
			for (int i = 0; i < lines.Length - GetDataIndex(); i++)
			{
				T row = new T();
				foreach (PropertyInfo column in columns)
				{
					// Header columns with no matching property are ignored, and properties with no
					// header column keep their defaults.
					if (cells.ContainsKey(column.Name))
						column.SetValue(row, GetValue(column.PropertyType, cells[column.Name][i]));
				}
				// Requires an "id" column, and a repeated id overwrites the earlier row.
				table[GetInt(cells["id"][i])] = row;
			}
			return table;
		}

		// Column name -> the column's cells, one per data line.
		private static Dictionary<string, List<string>> ReadDataToDict(string[] lines, int dataIndex)
		{
			string[] names = lines[mTableNameIndex].Split(mSeparate);
			Dictionary<string, List<string>> dict = new Dictionary<string, List<string>>();
			foreach (string name in names)
				dict[name] = new List<string>();
			for (int i = dataIndex; i < lines.Length; i++)
			{
				string[] cells = lines[i].Split(mSeparate);
				for (int j = 0; j < names.Length; j++)
					dict[names[j]].Add(j < cells.Length ? cells[j] : string.Empty);
			}
			return dict;
		}

		public static int GetInt(string dText)
		{
			// Empty text gives 0. Any other text must be an invariant integer, or int.Parse
			// throws.
			return string.IsNullOrEmpty(dText) ? 0 : int.Parse(dText, CultureInfo.InvariantCulture);
		}

		public static string GetString(string dText)
		{
			// Empty cells become null rather than empty strings.
			return string.IsNullOrEmpty(dText) ? null : dText;
		}

		public static float GetFloat(string dText)
		{
			return string.IsNullOrEmpty(dText) ? 0 : float.Parse(dText, CultureInfo.InvariantCulture);
		}

		public static bool GetBool(string dText)
		{
			// Only "1" or any casing of "true" counts as true. Anything else, such as "0", "yes"
			// or empty text, is false.
			return dText == "1" || string.Equals(dText, "true", StringComparison.OrdinalIgnoreCase);
		}

		// "x,y,z"
		public static Vector3 GetVecter3(string dText)
		{
			if (string.IsNullOrEmpty(dText))
				return new Vector3();
			// Needs at least three parts, and fewer parts throw. For example, "1,2.5,-3" gives (1,
			// 2.5, -3), and an empty part gives 0.
			string[] xyz = dText.Split(',');
			return new Vector3(GetFloat(xyz[0]), GetFloat(xyz[1]), GetFloat(xyz[2]));
		}

		public static string SetVecter3(System.Object array)
		{
			Vector3 v = (Vector3)array;
			return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", v.x, v.y, v.z);
		}

		public static Vector3[] GetVecter3Array(string dText)
		{
			// Items are split on '&', so "1,2,3&4,5,6" gives two vectors. Empty text gives null,
			// not an empty array.
			return string.IsNullOrEmpty(dText) ? null : dText.Split(mSubSeparate).Select(GetVecter3).ToArray();
		}

		public static int[] GetIntArray(string dText)
		{
			return string.IsNullOrEmpty(dText) ? null : dText.Split(mSubSeparate).Select(GetInt).ToArray();
		}

		public static float[] GetFloatArray(string dText)
		{
			return string.IsNullOrEmpty(dText) ? null : dText.Split(mSubSeparate).Select(GetFloat).ToArray();
		}

		public static string[] GetStringArray(string dText)
		{
			return string.IsNullOrEmpty(dText) ? null : dText.Split(mSubSeparate);
		}

		public static string SetArrayToString(System.Object array)
		{
			return string.Join(mSubSeparate.ToString(), (string[])array);
		}

		public static string SetArrayToInt(System.Object array)
		{
			return string.Join(mSubSeparate.ToString(), ((int[])array).Select(i => i.ToString(CultureInfo.InvariantCulture)));
		}

		public static string SetArrayToFloat(System.Object array)
		{
			return string.Join(mSubSeparate.ToString(), ((float[])array).Select(f => f.ToString(CultureInfo.InvariantCulture)));
		}

		public static string SetArrayToVecter3(System.Object array)
		{
			return string.Join(mSubSeparate.ToString(), ((Vector3[])array).Select(v => SetVecter3(v)));
		}

		public static string GetTypeName(string type)
		{
			return null;
		}
	}
}
