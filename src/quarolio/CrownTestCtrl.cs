/*
 * Unity component holding an isNewCrown flag and a GameObject array, both set from outside.
 */
using UnityEngine;

namespace quarolio
{
	public class CrownTestCtrl : MonoBehaviour
	{
		public bool isNewCrown;

		public GameObject[] _gameObjects;
	}
}
