/*
 * Unity component holding two GameObject arrays, show and hid, set from outside.
 */
using UnityEngine;

namespace quarolio
{
	public class CountDownTest : MonoBehaviour
	{
		public GameObject[] show;

		public GameObject[] hid;
	}
}
