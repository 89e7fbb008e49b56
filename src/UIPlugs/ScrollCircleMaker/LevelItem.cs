using System;
using System.Linq;
using VELVEREN.Data;
using UnityEngine;
using UnityEngine.UI;
using Renvoro.Util;
using UIPlugs.ScrollCircleMaker;

namespace UIPlugs.ScrollCircleMaker
{
public class LevelItem : BaseItem<int>
{
	private Transform levelTrans;
	private LevelStarts levelStarts;

	private LevelsMaker baseMaker;
	
	private PlayerProxy playerProxy;

	public override void InitComponents()
	{
		//获取组件
		levelTrans = transform.GetChild(0);
		levelStarts = transform.GetChild(2).GetComponent<LevelStarts>();
		playerProxy = ScrollView.ServiceLocator.GetService<PlayerProxy>();
		var listIndex = LevelsMaker.instance.levelItems.IndexOf(this);
		
		if (listIndex < 0)
		{
			LevelsMaker.instance.levelItems.Add(this);
			
		}
	}

	public float ShowAnim()
	{

		if(transform.currentHeadOrTail() )return 0;
		this.transform.localScale = new Vector3(ScrollView.scrollView.level.LevelImage.zoomInScale,ScrollView.scrollView.level.LevelImage.zoomInScale) * (LevelsMaker.instance.isAnim ? (0.5f * Level.UpdateScale(this.transform)): (UnityEngine.Random.Range(0f,1f) * Level.UpdateScale(this.transform)));
		return ScrollView.scrollView.level.LevelImage.zoomOutScale;
    }
	
	/// <summary>
	/// 设置组件
	/// </summary>
	public override void InitEvents()
	{
		GetComponent<Button>().onClick.AddListener(() => OnClick());
	}
    
    public override void OnDestroy()
    {
    }


    //点击事件
    private void OnClick()
    {
        MoveToCenter(true);
    }

    public override void UpdateView(int data,int globalSeat)
	{
		base.UpdateView (data,globalSeat);

        transform.SetSiblingIndex(globalSeat);
        //根据等级切换按钮样式
        SetStyle();
        InitStarts();
    }

	private void InitStarts()
	{
		var levelData = LevelsData.staticDatas.datas.FirstOrDefault(s => s.LevelID == this.data);
		if (levelData != null)
		{
			levelStarts.SetData(PlayerProxy.GetStarCountByLevelId(levelData.LevelID));
		}
	}



    public override void OnUpdate()
    {
    }

	private void SetStyle()
	{
		// Levels past the next one to play (after the player's highest passed) are locked: their button takes no click.
		GetComponent<Button>().interactable = data <= playerProxy.Level + 1;
	}

	// Enters the level (its scene is loaded), when it is unlocked.
	public void DoDelayClick()
	{
		if (GetComponent<Button>().interactable)
		{
			LevelsMaker.instance.DealyJumpToScene(data);
		}
	}

    
    /// <summary>
    /// 缩放自身
    /// </summary>
    private void ScaleSelf()
    {
    }

    void MoveToCenter(bool click = false)
    {
        int i = LevelsMaker.instance.items.IndexOf(this);
        
		
		ScrollView.scrollView.ToIndex(new RealIndex(i));
		LevelsMaker.instance.transform.GetComponent<ScrollRect>().velocity = Vector2.zero;
		if (click)
		{
			DoDelayClick();
		}
    }

    public static float GetLocation(int level)
    {
#if UITOOL
        return (level - 1.75f) * 0.005625f;
#endif
#if !UITOOL
        return VELVEREN.Data.DataConfig.ToRelativedLevel(level) * (1f / GlobalValues.Instance.GetGame().SceneRange[1]);
#endif
    }
}
}
