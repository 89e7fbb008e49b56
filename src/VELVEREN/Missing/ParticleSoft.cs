namespace VELVEREN.Missing
{
	/// <summary>
	/// One environment rule set, of the type Env_Missing_Rebuild.getHandler returns.
	/// </summary>
	public class ParticleSoft : IEnvironment_Missing_Rebuild
	{
		public MissingFieldSuit[] getMissing()
		{
			// The environment object itself, with the soft additive particle shader.
			return new[] { new MissingFieldSuit { GoInHierarchy = "", ShaderName = "Particles/Additive (Soft)" } };
		}
	}
}
