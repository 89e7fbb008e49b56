using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The main view as its scene holds it: the bottom menu, the limited-ad panel, the shop's weapon
// nodes by weapon id, and the weapon level sprites.
public class MainView : MonoBehaviour
{
	public static MainView Instance { get; private set; }

	public BottomMenuView BottomMenu;

	public GameObject AdLimitPanel;

	public Dictionary<int, GameObject> mWCsops = new Dictionary<int, GameObject>();

	public LevelSprites Sprite;

	private void Awake()
	{
		Instance = this;
	}
}

[Serializable]
public class BottomMenuView
{
	public Button HomeBtn;

	public Button ShopBtn;
}

[Serializable]
public class LevelSprites
{
	public UnityEngine.Sprite Level1;

	public UnityEngine.Sprite Level2;

	public UnityEngine.Sprite Level3;

	public UnityEngine.Sprite Level4;

	public UnityEngine.Sprite Level5;

	public UnityEngine.Sprite SR;
}
