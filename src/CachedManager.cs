using System.Collections.Generic;
using UnityEngine;
using Briravik.Framework;

/// <summary>
/// Holds loaded asset bundles and objects in string-keyed dictionaries.
/// </summary>
public class CachedManager {

	protected  Dictionary<string, AssetBundle>		cachedAb;
	protected  Dictionary<string, UnityEngine.Object>	cachedObj;
	
	// 1. 캐시에 있으면 바로 로딩한다.
	// 2. 디렉토리에서 있으면 로딩한다.
	// 3. 캐시에도 디렉토리에서도 없으면 assetBundle 에서 load 한다.
	public UnityEngine.Object loadAsset(string asset_file, string asset_name)
	{
		if (cachedObj == null)
		{
			cachedObj = new Dictionary<string, UnityEngine.Object>();
			cachedAb = new Dictionary<string, AssetBundle>();
		}
		UnityEngine.Object obj;
		if (cachedObj.TryGetValue(asset_name, out obj))
			return obj;
		obj = Resources.Load(asset_name);
		if (obj == null)
		{
			AssetBundle ab;
			if (!cachedAb.TryGetValue(asset_file, out ab))
			{
				ab = AssetBundle.LoadFromFile(asset_file);
				cachedAb[asset_file] = ab;
			}
			if (ab != null)
				obj = ab.LoadAsset(asset_name);
		}
		cachedObj[asset_name] = obj;
		return obj;
	}

	// Unloads the cached bundles and forgets every cached object; the next load reads them again.
	public void clearAll()
	{
		if (cachedAb != null)
		{
			foreach (AssetBundle ab in cachedAb.Values)
			{
				if (ab != null)
					ab.Unload(true);
			}
		}
		cachedAb = null;
		cachedObj = null;
	}
}
