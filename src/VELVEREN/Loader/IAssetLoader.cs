/*
 * Loads named assets of type T from one bundle file, either at once or through a coroutine.
 */
using System;
using UnityEngine;

namespace VELVEREN.Loader
{
    /// <summary>
    /// 导入AssetBundle文件中的内容
    /// </summary>
    public interface IAssetLoader<T> where T : UnityEngine.Object
    {
        T[] LoadAssets(string file_name, string[] asset_names);

        /// <summary>
        /// jobdone receives the loaded asset array and a string.
        /// </summary>
        Coroutine LoadAssetsAsync(string file_name, string[] asset_names, Action<T[], string> jobdone);
    }
}
