/*
 * Holds a hierarchy path, shader name and mode; RenderMode always returns the default.
 */
using UnityEngine;

namespace VELVEREN.Missing
{
	public class Target_Missing_Shader
	{
		public string go_Hierarchy;

		public string shader_name;

		public int mode;
		
		public Render_Enum RenderMode => default;
	}
}
