namespace VELVEREN.Missing
{
	/// <summary>
	/// Rule set for one level, through IField_Missing_Rebuild.
	/// </summary>
	public class City_Field_Missing : IField_Missing_Rebuild
	{
		// The level's root object, with the mobile diffuse shader.
		public MissingFieldSuit[] getMissing() => new[] { new MissingFieldSuit { GoInHierarchy = "City", ShaderName = "Mobile/Diffuse" } };
	}
}
