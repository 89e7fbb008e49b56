namespace VELVEREN.Missing
{
	/// <summary>
	/// One environment rule set, of the type Env_Missing_Rebuild.getHandler returns.
	/// </summary>
	public class Multiply : IEnvironment_Missing_Rebuild
	{
		// The environment object itself, with the multiplying particle shader.
		public MissingFieldSuit[] getMissing() => new[] { new MissingFieldSuit { GoInHierarchy = "", ShaderName = "Mobile/Particles/Multiply" } };
	}
}
