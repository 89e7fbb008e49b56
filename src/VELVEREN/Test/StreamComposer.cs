using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace VELVEREN.Test
{
	public static class StreamComposer
	{
		// The stream's text read as an instance of the game type the file is named for.
		public static object Compose(string name, Stream stream)
		{
			using (StreamReader reader = new StreamReader(stream))
			{
				return Compose(name, reader.ReadToEnd());
			}
		}
		
		/// <summary>
		/// Private, so outside callers reach only the Stream overload; a string argument selects
		/// this one.
		/// </summary>
		private static object Compose(string name, string data)
		{
			object result = null;
			string typeName = Path.GetFileNameWithoutExtension(name);
			Type type = typeof(StreamComposer).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName);
			if (type != null)
				result = ConvertStringToTypeInstance(type, data);
			return result;
		}
		
		private static object ConvertStringToTypeInstance(Type type, string data) => JsonConvert.DeserializeObject(data, type);
	}
}
