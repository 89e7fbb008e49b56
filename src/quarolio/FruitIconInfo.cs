/*
 * A serializable pairing of a name string with a Unity Sprite.
 */
using System;
using UnityEngine;

namespace quarolio
{
	[Serializable]
	public class FruitIconInfo
	{
		public string name;

		public Sprite sprite;
	}
}
