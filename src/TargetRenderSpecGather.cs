/*
 * Holds a public Renderer array and an ApplySpecular(IBaseField) method.
 */
using UnityEngine;

public class TargetRenderSpecGather : MonoBehaviour
{
	public Renderer[] Renderers;

	public void ApplySpecular(IBaseField field_env)
	{
	}
}
