namespace VELVEREN.Missing
{
	/// <summary>
	/// Rule set for one level, through IField_Missing_Rebuild.
	/// </summary>
	public class London_Field_Missing : IField_Missing_Rebuild
	{
		public MissingFieldSuit[] getMissing() => default;
	}
}
