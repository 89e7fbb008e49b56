/*
 * Loads one named asset of type T from a file, either blocking or as a coroutine.
 */
using System;
using UnityEngine;

namespace VELVEREN.Loader
{
    /// <summary>
    /// 资源加载器原型
    /// </summary>
    public interface IResLoader<T> where T : UnityEngine.Object
    {
        T Load(string file_name, string asset_name, ResCacheMode mode);

        /// <summary>
        /// progress reports a float while loading, and jobdone receives the asset and two strings.
        /// </summary>
        Coroutine LoadAsync(string file_name, string asset_name, ResCacheMode mode, Action<float> progress, Action<T, string, string> jobdone);
    }
}
