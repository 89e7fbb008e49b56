using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace VELVEREN.Loader
{
    [Flags]
    public enum ResCacheMode
    {
        None = 0,//不做处理
        Tmp = 1 << 0,//临时资源，不做缓存，直接释放
        Cache = 1 << 1,//缓存资源，做缓存
    }
    public static class ResCacheModeExt
    {
        public static bool IsSet(this ResCacheMode flag, ResCacheMode tocheck)
        {
            return (flag & tocheck) == tocheck;
        }
    }


    public partial class ResLoaderMgr : IResLoader<UnityEngine.Object>, IAssetLoader<UnityEngine.Object>, IResCache<UnityEngine.Object>, ISceneLoader
    {
        //keep a copy of loaded asset bundle
        private const string AB_Ext = ".ab";
        Dictionary<string, UnityEngine.Object> cache = new Dictionary<string, UnityEngine.Object>();
        Dictionary<string, AssetBundle> assetCache = new Dictionary<string, AssetBundle>();

        UnityEngine.Object[] more;
        public static ResLoaderMgr Instance
        {
            get
            {
                return instance;
            }
        }

        private string getBasePath(string file_name)
        {
            return ResDefine.ABDictionary + Path.DirectorySeparatorChar + file_name;
        }


        public void UnLoad(string file_name)
        {
            if (assetCache.ContainsKey(file_name))
            {
                assetCache[file_name].Unload(false);
                assetCache.Remove(file_name);
            }
        }

        public UnityEngine.Object Load(string file_name, string asset_name, ResCacheMode mode)
        {
            bool saveCache = loadFlag(mode);
            //in unity editor,    asset_file_name  == path ，
            if (cache.ContainsKey(asset_name))
            {
                return cache[asset_name];
            }

            if (ResDefine.USE_ASSET_BUNDLE)
            {
                if (assetCache.ContainsKey(file_name))
                {
                    var obj = assetCache[file_name].LoadAsset(asset_name);
                    if (obj != null)
                    {
                        if (saveCache)
                            AddCache(obj, asset_name);
                        return obj;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    var ab_path = this.getBasePath(file_name) + AB_Ext;
                    if (File.Exists(ab_path))
                    {
                        var ab = AssetBundle.LoadFromFile(ab_path);
                        if (ab == null)
                            return null;
                        assetCache[file_name] = ab;
                        var obj = ab.LoadAsset(asset_name);
                        if (obj != null)
                        {
                            if (saveCache)
                                AddCache(obj, asset_name);
                            return obj;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }else {//直接加载prefab
               
                var obj = Resources.Load(asset_name);
                if(obj==null)
                    obj = Resources.Load(asset_name+"/"+file_name);
                if (obj != null) {
                    if (saveCache) {
                        AddCache(obj, asset_name);
                    }
                    return obj;
                }
                return null;
                
            }
        }

        /// <summary>
        /// 异步加载，大资源30m以上,于单独一个AB里,包内})资源请使用lodAssetAsync加载
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="progress"></param>
        /// <param name="jobdone"></param>
        /// <returns></returns>
        public Coroutine LoadAsync(string name, string asset_name, ResCacheMode mode, Action<float> progress, Action<UnityEngine.Object, string, string> jobdone)
        {
            return node.StartCoroutine(AsyncRes(name, asset_name, mode, progress, jobdone));
        }

        IEnumerator AsyncRes(string file_name, string asset_name, ResCacheMode mode, Action<float> progress, Action<UnityEngine.Object, string, string> loadFinished)
        {
            bool saveCache = loadFlag(mode);

            if (ResDefine.USE_ASSET_BUNDLE)
            {
                var ab_path = this.getBasePath(file_name) + AB_Ext;
                if (File.Exists(ab_path))
                {
                    yield return AsyncAb(file_name, asset_name, mode, progress, loadFinished);
                }
                else
                {
                    if (loadFinished != null)
                        loadFinished(null, asset_name, file_name);
                    yield break;
                }
            }
            else {
                var req = Resources.LoadAsync(asset_name);
                yield return req;
                if (req.asset != null && saveCache)
                    AddCache(req.asset, asset_name);
                if (loadFinished != null)
                    loadFinished(req.asset, asset_name, file_name);
                yield return null;
            }
           
        }

        IEnumerator AsyncAb(string name, string asset_name, ResCacheMode mode, Action<float> progress, Action<UnityEngine.Object, string, string> loadFinished)
        {
            bool saveCache = loadFlag(mode);

            var req = AssetBundle.LoadFromFileAsync(this.getBasePath(name) + AB_Ext);
            yield return req;
            if (progress != null)
                progress(req.progress);

            var ab = req.assetBundle;
            if (ab != null)
            {
                if (assetCache.ContainsKey(name))
                {
                    assetCache[name].Unload(true);
                    Debug.Log("[ResLoader] ab file reloaded without unload it's previous instance");
                    assetCache[name] = ab;
                }
                else
                {
                    assetCache.Add(name, ab);
                }
                var req2 = ab.LoadAssetAsync(asset_name);
                yield return req2;

                if (req2.asset != null)
                {
                    if (saveCache)
                        cache[asset_name] = req2.asset;
                    if (loadFinished != null)
                        loadFinished(req2.asset, asset_name, name);
                    yield break;
                }
                else
                {
                    Debug.LogError("[ResLoader] can't loading asset " + name);
                    if (loadFinished != null)
                        loadFinished(null, asset_name, name);
                    yield break;
                }
            }
            else
            {
                Debug.LogError("[ResLoader] can't loading asset bundle " + name);
                if (loadFinished != null)
                    loadFinished(null, asset_name, name);
                yield break;
            }
        }

        /// <summary>
        /// 不支持异步
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public UnityEngine.Object[] LoadAssets(string file_name, string[] asset_names)
        {
            Debug.LogWarning("不支持在读取AB包中同时加载多个");
            return null;
        }

        public Coroutine LoadAssetsAsync(string file_name, string[] asset_names, Action<UnityEngine.Object[], string> jobdone)
        {
            return node.StartCoroutine(loadMoreAb(file_name, asset_names, jobdone));
        }

        IEnumerator loadMoreAb(string ab_path, string[] asset_names, Action<UnityEngine.Object[], string> jobdone)
        {
            if (string.IsNullOrEmpty(ab_path))
            {
                yield break;
            }

            if (File.Exists(ab_path))
            {
                yield return loadAll(ab_path, null, jobdone);
            }
            else
            {
                //逐个加载文件
                if (asset_names.Length > 0)
                {
                    AssetBundle ab;
                    if (!assetCache.TryGetValue(ab_path, out ab))
                    {
                        Debug.LogError("[ResLoader] can't loading asset bundle " + ab_path);
                        if (jobdone != null)
                            jobdone(null, asset_names[0]);
                        yield break;
                    }
                    var more = new UnityEngine.Object[asset_names.Length];
                    for (int i = 0; i < asset_names.Length; i++)
                    {
                        yield return loadSingleAseet(ab, asset_names[i], more, i);
                    }
                    jobdone(more, asset_names[0]);
                }
                else
                {
                    Debug.LogError("[ResLoader] can't loading asset bundle " + ab_path + " with asset names" + asset_names);
                    yield break;
                }
            }
        }

        IEnumerator loadSingleAseet(AssetBundle ab, string asset_name, UnityEngine.Object[] more, int idx)
        {
           var req = ab.LoadAssetAsync(asset_name);
            yield return req;
            if (req.asset != null)
            {
                more[idx] = req.asset;
                yield return null;
            }
            else
            {
                Debug.LogError("[ResLoader] can't loading asset " + asset_name);
                yield break;
            }


        }



        //take care
        IEnumerator loadAll(string ab_path, string name, Action<UnityEngine.Object[], string> jobdone)
        {
            var req = AssetBundle.LoadFromFileAsync(ab_path);
            yield return req;
            var ab = req.assetBundle;
            if (ab != null)
            {
                var req2 = ab.LoadAllAssetsAsync();
                yield return req2;
                ab.Unload(false);
                if (req2.allAssets.Length > 0)
                {
                    more = req2.allAssets;
                    if (jobdone != null)
                        jobdone(req2.allAssets, name);
                    yield break;
                }
                else
                {
                    Debug.LogWarning("it's impossible to load a bundle with 0 assets.");
                    yield break;
                }
            }
            else
            {
                Debug.LogError("[ResLoader] can't loading asset bundle " + ab_path);
                yield break;
            }
        }



        public AssetBundle loadOnlyAb(string asset_file_name)
        {
            var ab = AssetBundle.LoadFromFile(asset_file_name);
            return ab;
        }


        #region IResCache
        public void AddCache(UnityEngine.Object t, string name)
        {
            if (cache.ContainsKey(name))
            {
                cache[name] = t;
            }
            else
            {
                cache.Add(name, t);
            }
        }

        public void FreeAll()
        {
            cache.Clear();
            foreach (var ab in assetCache.Values)
                ab.Unload(false);
            assetCache.Clear();
            Resources.UnloadUnusedAssets();
        }


        public void FreeCache(string name)
        {
            /* 释放的名称有两种情况
             * 1 ：name为accessory/w_gauntlet_01[UnityEngine.Object]，这时需要去掉[UnityEngine.Object],及Resources.load同一个对象
             * 2：name为 accessory/w_gauntlet_01，这种类型适用于做AB包加载存储  Resource.UnloadUnused
             *  */

            string n = System.Text.RegularExpressions.Regex.Replace(name, @"\[(System.Object)*\w*\]", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (cache.ContainsKey(n))
            {
                Debug.Log("clear cache file " + n);
                UnityEngine.Object r = cache[n];
                cache.Remove(n);
                Resources.UnloadAsset(r);
            }
            if (assetCache.ContainsKey(name))
            {
                assetCache[name].Unload(true);
                assetCache.Remove(name);
            }
            Resources.UnloadUnusedAssets();
        }

        #endregion

        #region SceneManager
        /// <summary>
        /// 要切换的场景
        /// </summary>
        /// <param name="name"></param>

        public void LoadScene(string name, ResCacheMode mode)
        {
            if (!ResDefine.USE_ASSET_BUNDLE)
            {
                SceneManager.LoadScene(name);
            }
            else
            {
                SceneAb(name);
            }
        }

        private void SceneAb(string name)
        {
            var ab = assetCache.ContainsKey(name) ? assetCache[name] : AssetBundle.LoadFromFile(name);
            if (ab != null)
            {
                assetCache[name] = ab;
                SceneManager.LoadScene(ab.name);
            }
            else
            {
                Debug.LogError("[ResLoader] can't loading scene asset bundle " + name);

            }
        }


        public void LoadSceneAsync(string name, ResCacheMode mode, Action<string, float> progress, Action<string> jobdone)
        {
            node.StartCoroutine(SceneAsync(name, mode, progress, jobdone));
        }

        IEnumerator SceneAsync(string name, ResCacheMode mode, Action<string, float> progress, Action<string> jobdone)
        {
            if (!ResDefine.USE_ASSET_BUNDLE)
            {
                AsyncOperation ao = SceneManager.LoadSceneAsync(name, LoadSceneMode.Single);
                while (true)
                {
                    if (progress != null)
                        progress(name, ao.progress);

                    if (ao.isDone)
                    {
                        if (jobdone != null)
                        {
                            SafeInvoke<string>(jobdone, name);
                        }
                        yield break;
                    }
                    else
                    {
                        yield return null;
                    }
                }
            }
            else
            {
                yield return SceneAbAsync(name, mode, progress, jobdone);
            }
        }

        IEnumerator SceneAbAsync(string name, ResCacheMode mode, Action<string, float> progress, Action<string> jobdone)
        {
            var req = AssetBundle.LoadFromFileAsync(name);
            yield return req;
            if (progress != null)
                progress(name, req.progress);

            if (req.assetBundle != null)
            {
                if (mode == ResCacheMode.Cache)
                {
                    assetCache.Add(name, req.assetBundle);
                }
                SceneManager.LoadScene(req.assetBundle.name);
                if (jobdone != null)
                    SafeInvoke<string>(jobdone, name);
            }
            else
            {
                Debug.LogError("[ResLoader] can't loading scene asset bundle " + name);
            }
        }

        #endregion

        #region Utils
        private bool loadFlag(ResCacheMode mode)
        {
#if UNITY_EDITOR
            return mode.IsSet(ResCacheMode.Cache);
#else
            return true;
#endif
        }

        private void SafeInvoke<T>(Action<T> act, T t)
        {
            try
            {
                if (act != null)
                    act(t);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }




        #endregion


    }
}
