/*
 * A component with a public renderer field and two ApplyMaterial overloads, one taking a
 * Material_Feature, one an IBaseField.
 */
using UnityEngine;

public class RendererGather : MonoBehaviour
{
	public Renderer Fit_Renderer;

	private string default_mat_name;

	private Material_Feature default_mat_type;

	private Material_Feature cur_mat_type;

	private EquipType default_equip_type;

	private void init()
	{
	}

	public void ApplyMaterial(Material_Feature material_type)
	{
	}

	public void ApplyMaterial(IBaseField field_interface)
	{
	}
}
