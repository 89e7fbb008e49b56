/*
 * Loads the prefab at _path plus _arrowNameToLoad and passes it to the callback, logging any
 * exception the callback throws.
 */
using UnityEngine;
using System;

public class ArrowLoader : EquipPrefabLoader {
	public override void LoadAsync(Transform root, Action<UnityEngine.Object> OnLoaded) {
		loadingPath.Clear();
		loadingPath.Add(_path + _arrowNameToLoad);
		loadPrefab((obj, prefab_path, prefab_name) => {
			try {
				if (OnLoaded != null) 
					OnLoaded(obj);
			}
			catch (Exception e) {
				LogUtil.Log (e.ToString ());
            }
		});
	}
}
