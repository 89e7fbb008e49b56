namespace VELVEREN.Missing
{
	/// <summary>
	/// Rule set for one level, through IField_Missing_Rebuild.
	/// </summary>
	public class Field_Field_Missing : IField_Missing_Rebuild
	{
		public MissingFieldSuit[] getMissing() => default;
	}
}
