/*
 * Maps an environment name to its rule set and applies that set's shader to the given object or
 * its named children through Field_Missing.Rebuild. An unknown name gives no handler, so MakeUp
 * returns without changing anything.
 */
using VELVEREN.Missing;
using UnityEngine;

namespace VELVEREN.Missing
{
	public class Env_Missing_Rebuild
	{
		private static IEnvironment_Missing_Rebuild getHandler(string env_name)
		{
			switch (env_name)
			{
				case "Multiply": return new Multiply();
				case "ParticleSoft": return new ParticleSoft();
				default: return null;
			}
		}
		
		// Gives the environment object (or the child each entry names) the shader of its rule set.
		public static void MakeUp(string env_name, GameObject go)
		{
			IEnvironment_Missing_Rebuild handler = getHandler(env_name);
			MissingFieldSuit[] suits = handler == null ? null : handler.getMissing();
			if (suits == null)
				return;
			foreach (MissingFieldSuit suit in suits)
			{
				// An empty path, as both rule sets use, targets the object itself; a path that
				// matches no child is skipped.
				Transform target = string.IsNullOrEmpty(suit.GoInHierarchy) ? go.transform : go.transform.Find(suit.GoInHierarchy);
				if (target != null)
					Field_Missing.Rebuild(target, suit.ShaderName);
			}
		}
	}
}
