/*
 * Component whose Start and loading and setup helpers have empty bodies, and whose wwwload
 * coroutine returns null instead of an enumerator.
 */
using System.Collections;
using UnityEngine;

namespace VELVEREN.Test
{
	public class ReadAssetbundles : MonoBehaviour
	{
		
		private void Start()
		{
		}
		
		private void OneWay()
		{
		}
		
		private void SecondWay()
		{
		}
		
		private IEnumerator wwwload()
		{
			return null;
		}
		
		private void loadAll()
		{
		}
		
		private void makeUpTarget()
		{
		}
		
		private void makeUpField()
		{
		}
		
		private void LoadAllField()
		{
		}
	}
}
