using System;
using System.IO;

namespace VELVEREN.Test
{
	public static class StreamComposer
	{
		public static object Compose(string name, Stream stream) => default;
		
		/// <summary>
		/// Private, so outside callers reach only the Stream overload; a string argument selects
		/// this one.
		/// </summary>
		private static object Compose(string name, string data)
		{
			object result = null;

			return result;
		}
		
		private static object ConvertStringToTypeInstance(Type type, string data) => default;
	}
}
