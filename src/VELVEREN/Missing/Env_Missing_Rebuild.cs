using VELVEREN.Missing;
using UnityEngine;

namespace VELVEREN.Missing
{
	public class Env_Missing_Rebuild
	{
		/// <summary>
		/// Returns the IEnvironment_Missing_Rebuild rule set for the given environment name.
		/// </summary>
		private static IEnvironment_Missing_Rebuild getHandler(string env_name) => default;
		
		public static void MakeUp(string env_name, GameObject go) { }
	}
}
