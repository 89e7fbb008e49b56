/*
 * Finds a level's rule set by name, locates each named scene object and puts the set's shader on
 * every material under it. MakeUp is the entry point for levels, and Env_Missing_Rebuild reuses
 * Rebuild for environment objects.
 */
using VELVEREN.Missing;
using UnityEngine;

namespace VELVEREN.Missing
{
	public static class Field_Missing
	{
		private static MissingFieldSuit[] getMissing(string field_name)
		{
			switch (field_name)
			{
				case "Archery": return new Archery_Field_Missing().getMissing();
				case "City": return new City_Field_Missing().getMissing();
				case "Citynight": return new Citynight_Field_Missing().getMissing();
				case "Field": return new Field_Field_Missing().getMissing();
				case "Forest": return new Forest_Field_Missing().getMissing();
				case "London": return new London_Field_Missing().getMissing();
				default: return null;
			}
		}
		
		// Gives the scene objects the level's rule set names their shaders back.
		public static void MakeUp(string field_name)
		{
			MissingFieldSuit[] suits = getMissing(field_name);
			if (suits == null)
				return;
			foreach (MissingFieldSuit suit in suits)
			{
				// GameObject.Find returns only active objects, so inactive or absent roots are
				// skipped.
				GameObject go = GameObject.Find(suit.GoInHierarchy);
				if (go != null)
					Rebuild(go.transform, suit.ShaderName);
			}
		}

		// Puts the shader on every material of the object's renderers and their children's.
		internal static void Rebuild(Transform root, string shader_name)
		{
			Shader shader = Shader.Find(shader_name);
			// Passing true also includes inactive renderers. Changing sharedMaterials alters every
			// object that uses the same material.
			foreach (Renderer r in root.GetComponentsInChildren<Renderer>(true))
			{
				foreach (Material m in r.sharedMaterials)
				{
					if (m != null)
						m.shader = shader;
				}
			}
		}
	}
}
