/*
 * Component that references a PluginDestoryObject; its Start and Call methods are empty.
 */
using UnityEngine;

namespace VELVEREN.Test
{
	public class DestoryTestManager : MonoBehaviour
	{
		public PluginDestoryObject pObj;

		
		private void Start()
		{
		}
		
		private void Call()
		{
		}
	}
}
