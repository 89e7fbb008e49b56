/*
 * Loads a scene by name, blocking or asynchronously with progress and completion callbacks keyed
 * by name.
 */
using System;

namespace VELVEREN.Loader
{
	/// <summary>
	/// 场景加载器
	/// </summary>
	public interface ISceneLoader
	{
		void LoadScene(string name, ResCacheMode mode);

		void LoadSceneAsync(string name, ResCacheMode mode, Action<string, float> progress, Action<string> jobdone);
	}
}
