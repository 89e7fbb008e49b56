using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Briravik.Framework;

/// <summary>
/// One shared pool of arrows. getInstance reconfigures it on every call, and ArrowLoaded fills it
/// asynchronously.
/// </summary>
public partial class ArrowManager {
	Queue<ArrowObject> container = new Queue<ArrowObject>();
	List <ArrowObject> used = new List<ArrowObject>();
	int	totalArrowCount = 0;
	ArrowLoader _loader = new ArrowLoader();
	bool preloadDone = false;
	Action<ArrowObject> getOneArrow;	// 반드시 call() 을 사용할것!
	quarolio.ArrowDefine mArrowData;
	private Transform ArrowGroup = null;
	
	static ArrowManager _arrowMgr = null;

	/// <summary>
	/// Each call resets preloadDone and the arrow count. Returns null when no ArrowDefine exists
	/// for arrowID.
	/// </summary>
	public static ArrowManager getInstance(int arrowID, int ArrowCount) {
		if (_arrowMgr == null) {
			_arrowMgr = new ArrowManager();
		}
		
		ArrowManager arb = _arrowMgr;
		arb.preloadDone = false;
		arb.totalArrowCount = ArrowCount;
		
		// 화살 무기 변경됐다면 새로 로딩 한다.
		if (arb.mArrowData == null || arb.mArrowData.ID != arrowID) {
			quarolio.ArrowDefine mArrowData = quarolio.DBManager.Instance.Tables.GetArrowByID(arrowID);
			if (mArrowData == null) {
				LogUtil.LogError(String.Concat("ArrowManager getInstance Error. No Data on ArrowID : ", arrowID));
				return null;
			}
			
			// The old arrows are destroyed before the prefab name changes, so the queue never
			// holds arrows from two prefabs.
			arb.ClearAll();		// 화살이 달라졌으니까 이전 것들을 다 파괴
			arb._resLoader.clearAll();	// and the old arrow's cached effects go with them
			
			arb.mArrowData = mArrowData;
			arb._loader._arrowNameToLoad = mArrowData.prefabName;
		}

		if (arb.ArrowGroup == null) {
			GameObject agrp = new GameObject();
			arb.ArrowGroup = agrp.transform;
			arb.ArrowGroup.SetParent(TargetManager.Instance(null).arrowGroup);
			arb.ArrowGroup.localPosition = Vector3.zero;
			arb.ArrowGroup.localRotation = Quaternion.identity;
			arb.ArrowGroup.localScale = Vector3.one;
			arb.ArrowGroup.name = "Arrows";
		}

		// A load starts only when the queue is empty. Otherwise the arrows already queued are
		// reused.
		if (arb.container.Count == 0) {
			arb._loader.LoadAsync(arb.ArrowGroup, arb.ArrowLoaded);
		}
		return arb;
	}
	
	public static void clearInstance()
	{
		Debug.Log("ArrowLoader::clearInstance called!" );
		if (_arrowMgr == null) {
			return;
		}
		
		if (_arrowMgr.ArrowGroup) {
            GameObject.Destroy(_arrowMgr.ArrowGroup.gameObject);
            _arrowMgr.ArrowGroup = null;
		}
		_arrowMgr = null;
	}

	/// <summary>
	/// Creates totalArrowCount inactive arrows under ArrowGroup. If one instance is not an
	/// ArrowObject, it stops there and preloadDone stays false.
	/// </summary>
	void ArrowLoaded(UnityEngine.Object obj) {
		for (int i = 0; i < totalArrowCount; i++) {
			ArrowObject arrowObj = (MonoBehaviour.Instantiate(obj) as GameObject).GetComponent<ArrowObject>();
			if (arrowObj == null) {
				LogUtil.LogError("ArrowManager Arrow Loaded Object Instance Error.");
				return;
			}

			arrowObj.name = "Arrow_" + i;
			arrowObj.mManager = this;
			Transform tr = arrowObj.transform;
			tr.SetParent(ArrowGroup);
			arrowObj.gameObject.SetActive(false);
			container.Enqueue(arrowObj);
		}
		
		preloadDone = true;
		if (getOneArrow != null) {
			// A callback registered before the load finished gets every queued arrow, one call
			// each, until the queue is empty.
			while (container.Count > 0) {
				safeCall(getOneArrow);
			}
		}
	}
	
	/// <summary>
	/// The queue must not be empty here, because Queue.Dequeue throws on an empty queue. An arrow
	/// handed out is kept among the used ones.
	/// </summary>
	void safeCall(Action<ArrowObject> call) {
		if (call != null) {
			ArrowObject arrow = container.Dequeue();
			used.Add(arrow);
			call(arrow);
		}
	}
	
	/// <summary>
	/// The callback is kept for ArrowLoaded. An arrow is handed out now only if preloading has
	/// already finished; used arrows whose shot is over (hidden) come back to the queue first.
	/// </summary>
	public void getArrow(Action<ArrowObject> one) {
		getOneArrow = one;
		foreach (ArrowObject done in used.FindAll(a => !a.gameObject.activeSelf)) {
			used.Remove(done);
			container.Enqueue(done);
		}
		if (preloadDone && container.Count > 0)
			safeCall(getOneArrow);
	}
	
	/** fake arrow 를 만든다, fake arrow는 Arrow Object 하나 뿐 사용하고 반환하지 않는다.
		fake arrow object 를 만들고 초기화 하여 리턴한다.
	 	참조는 리턴하는 시점에서 매니저는 없는 다. 그리고 콜백이 호출될 시점이면 이미 hidden 상태이다.
	*/
	public void GetFakeArrow(Action<ArrowObject> callback)
    {
		// Loads the prefab again. The fake arrow is never queued or tracked, so the caller owns it
		// and it is already inactive when the callback runs.
		_loader.LoadAsync(this.ArrowGroup, delegate(UnityEngine.Object obj) {
			ArrowObject fakeArrow = (MonoBehaviour.Instantiate(obj) as GameObject).GetComponent<ArrowObject>();
			fakeArrow.name = "fakeArrow";
			fakeArrow.gameObject.SetActive(false);
			if (callback != null)
				callback(fakeArrow);
		});
	}
	
	public void ClearAll() {
		for (int i = 0; i < used.Count; i++) {
			GameObject.Destroy(used[i].gameObject);
		}
		
		used.Clear();
		
		while (container.Count > 0) {
			// The queue is swapped for a new one before its arrows are destroyed.
			Queue<ArrowObject> _tempContainer = container;
			container = new Queue<ArrowObject>();
			
			foreach (ArrowObject ao in _tempContainer) {
				GameObject.Destroy(ao.gameObject);
			}
		}
		
		container.Clear();
	}
	
	public void SafeClearAll() {
		if (used == null)
			return;
		
		// Nothing is destroyed until the preload has finished.
		if (preloadDone == false)
		{
			Debug.Log("preload not completed!");
			return;
		}
		
		for (int i = 0; i < used.Count; i++) {
			GameObject.Destroy(used[i].gameObject);
		}
		
		used.Clear();
		
		if (container == null)
			return;
		
		while (container.Count > 0) {
			Queue<ArrowObject> _tempContainer = container;
			container = new Queue<ArrowObject>();
			
			foreach (ArrowObject ao in _tempContainer) {
				GameObject.Destroy(ao.gameObject);
			}
		}
		
		container.Clear();
	}
}
