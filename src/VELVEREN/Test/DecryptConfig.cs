/*
 * Unity component whose Start and private helper contain no statements.
 */
using UnityEngine;

namespace VELVEREN.Test
{
	public class DecryptConfig : MonoBehaviour
	{
		
		private void Start()
		{
		}
		
		private void DecryptArcheryKingConfig()
		{
		}
	}
}
