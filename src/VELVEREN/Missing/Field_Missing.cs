using VELVEREN.Missing;

namespace VELVEREN.Missing
{
	public static class Field_Missing
	{
		/// <summary>
		/// Maps a level name to its MissingFieldSuit array.
		/// </summary>
		private static MissingFieldSuit[] getMissing(string field_name) => default;
		
		public static void MakeUp(string field_name) { }
	}
}
