/*
 * Loads one asset of type T by name, synchronously or through a callback.
 */
using System;

namespace VELVEREN.Loader
{
	public interface IDirectLoader<T> where T : UnityEngine.Object
	{
		T Load(string name, ResCacheMode mode);
		void LoadAsync(string name, ResCacheMode mode, Action<T, string> jobdone);
	}
}
