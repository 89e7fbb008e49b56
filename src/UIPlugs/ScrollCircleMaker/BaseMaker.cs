/*
 * Abstract base: subclasses implement OnStart, which takes a Transform, plus OnUpdate and
 * OnDestroy.
 */
using UnityEngine;

namespace UIPlugs.ScrollCircleMaker
{
	public abstract class BaseMaker
	{
		public abstract void OnStart(Transform transform);

		public abstract void OnDestroy();

		public abstract void OnUpdate();
	}
}
