/*
 * Moves every direct child of this object along a curve-shaped path after a start delay, while the
 * object itself stays put. Start records the path, from this object's position to moveDestPos, and
 * each child's starting position, then schedules Play after delay seconds. Play arms Update, which
 * each frame turns elapsed time into an offset along the path through animationCurve.
 * MoveSubObject adds that offset to every child's recorded start. When a run ends, ballMoveType
 * decides whether motion stops, restarts, or swaps the ends and comes back.
 */
using System.Collections.Generic;
using UnityEngine;

//内部一个移动的 一般是放到普通的物理物体上的
public class PhysicPlayMoveCtrl : MonoBehaviour {
	//定制的碰撞效果 
	public PhysicPlayBreakCtrl            breakCtrl;
	//移动目标点
	[Tooltip ( "move to this point" )]
	public Vector3          moveDestPos;
	//移动时间
	[Tooltip ( "move duration" )]
	public float            during;
	//移动类型
	[Tooltip ( "" )]
	public MoveType         ballMoveType = MoveType.One;
	//多久开始执行
	[Tooltip ( "" )]
	public float            delay = 0;
	//核心跳动
	[Tooltip ( "" )]
	public AnimationCurve   animationCurve;

	//移动起点
	private Vector3         from;
	//移动终点
	private Vector3         to;
	//是否还在移动中
	private bool            mIsUpdate = false;
	//上次更新时间
	private float           mLastUpdateTime = 0;
	//当前位置
	private Vector3         mPos;
	//是否反向
	private bool            mReverse = false;
	//协程
	private Coroutine       mCor;


	//子对象列表
	private List<GameObject>    mSubList;
	//子对象最初始位置
	private List<Vector3>       mSubOriginPosList;



	void Start () {
		from = transform.position;
		to = moveDestPos;
		// The children move with it, each from where it starts.
		mSubList = new List<GameObject>();
		mSubOriginPosList = new List<Vector3>();
		foreach (Transform child in transform)
		{
			mSubList.Add(child.gameObject);
			mSubOriginPosList.Add(child.position);
		}

		// Play is invoked by its name as a string, so renaming it means the motion never starts.
		Invoke ( "Play" , delay );
	}
	private void OnDestroy () {
		//什么时候都需要检查防止协程卡住
		if ( mCor != null )
			StopCoroutine ( mCor );
	}
	private void Play () {
		mIsUpdate = true;
		mLastUpdateTime = Time.time;
		mPos = new Vector3 ( 0f , 0f , 0f );
		mReverse = false;
	}
	//计算坐标变化
	private void Update () {
		if ( mIsUpdate ) {
			//获得位置变化
			float _process = ( Time.time - mLastUpdateTime ) / during;
			//变化系数
			float _delt = animationCurve.Evaluate ( _process );
			//变化后的像素点 delt * 运动长度
			mPos = new Vector3 ( _delt * ( to.x - from.x ) , _delt * ( to.y - from.y ) , _delt * ( to.z - from.z ) );
			if ( mReverse )
				mPos += from - to;
			//运动
			MoveSubObject ();
			//检查更新速度
			if ( Time.time - mLastUpdateTime > during ) {
				switch ( ballMoveType ) {
					case MoveType.One:
						mIsUpdate = false;
						break;
					case MoveType.Loop:
						mLastUpdateTime = Time.time;
						break;
					case MoveType.PingPang:
						// Worked trace for a hop from A to B: on the way back from is B, to is A
						// and mReverse is set, so the offset is delt*(A-B) + (B-A). A delt of 0
						// gives B-A, still at the far end, and a delt of 1 gives zero, back at the
						// start.
						mReverse = !mReverse;
						//反转
						{
							Vector3 _tmpReverse = from;
							from = to;
							to = _tmpReverse;
						}
						mLastUpdateTime = Time.time;
						break;
				}
			}
		}
	}
	//获得子对象一起运动
	private void MoveSubObject () {
		//检查是否有子对象
		if ( !mSubList.isNull () )
			foreach ( var _each in mSubList ) {
				var _eachOriginPosIndex = mSubList.IndexOf ( _each );
				var _eachOriginPos = mSubOriginPosList [ _eachOriginPosIndex ];
				_each.transform.position = _eachOriginPos + mPos;
			}
	}
	//移动方式
	public enum MoveType {
		One = 0 , Loop , PingPang
	}
}
