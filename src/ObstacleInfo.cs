/*
 * Holds what an obstacle cue works with: an Animation, a 3D heart, a button and two placement
 * transforms set in the Inspector, and the obstacle's name, its TargetController, callbacks and a
 * coroutine.
 */
using System;
using UnityEngine;
using quarolio;
using static Global;
using UnityEngine.UI;

public class ObstacleInfo : MonoBehaviour
{
	[SerializeField]
	private Animation animation;
	public GameObject heart3D;
	[SerializeField]
	private Button btn;
	private GameObject go_Obstacle;
	private Action OnComplete;
	[SerializeField]
	public Transform mTransPos; //3D界面落点
	[SerializeField]
	private Transform mTransPoint; //点位预设置
	/// <summary>
	/// Both the prompt type and the obstacle type start at their None values.
	/// </summary>
	private TargetController.TargetPromptType type = TargetController.TargetPromptType.targetPromptNone;
	private TargetController.ObstacleType obstacleType = TargetController.ObstacleType.ObstacleNone;
	private Coroutine cor = null;
	private string name;
	private TargetController targetCtrl;
	private Action doJob;
	void Start()
	{
	}
	public void ShowObstacleCue(string name, TargetController targetCtrl, Action doJob)
	{
	}
	private void LoadObstacleModel(string name)
	{
	}
	private void OnCloseExhibition()
	{
	}
	private void OnExhibitionComplete()
	{
	}
}
