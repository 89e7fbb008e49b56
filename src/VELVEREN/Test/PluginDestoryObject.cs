/*
 * Component that holds a private Transform; Start and restoreTrans contain no statements.
 */
using UnityEngine;

namespace VELVEREN.Test
{
	public class PluginDestoryObject : MonoBehaviour
	{
		private Transform trans;

		
		private void Start()
		{
		}

		
		public void restoreTrans()
		{
		}
	}
}
