using UnityEngine;

/// <summary>
/// Plays door animations and tracks the door's state; the sound name is one constant shared by
/// every door.
/// </summary>
public class BattleRoomDoorCtrl : MonoBehaviour
{
	/// <summary>
	/// Unity stores serialized enums as ints, so changing these values alters saved door states.
	/// </summary>
	public enum DoorState
	{
		Closed = 0,
		Opened = 1,
		Playing = 2
	}

	[SerializeField]
	private Animation mAnim;

	[SerializeField]
	private BattleRoomDoorCtrl.DoorState mDoorState;

	[SerializeField]
	private AnimationClip mClip;

	[SerializeField]
	private float mCloseDoorTimeDelta;

	[SerializeField]
	private float mDoorOpenDuring;

	// The door's id in the room's door times.
	[SerializeField]
	private int mDoorID;

	private const string mDoorSoundName = "tiemen";

	private void Awake()
	{
		if (mAnim == null)
		{
			mAnim = GetComponent<Animation>();
		}
	}

	// A closed door waiting for its time opens when the time is up; the opening plays the clip,
	// after which the door stands open.
	private void Update()
	{
		if (mDoorState == DoorState.Closed && mDoorOpenDuring > 0f)
		{
			mCloseDoorTimeDelta += Time.deltaTime;
			if (mCloseDoorTimeDelta >= mDoorOpenDuring)
			{
				mDoorOpenDuring = 0f;
				mCloseDoorTimeDelta = 0f;
				mDoorState = DoorState.Playing;
				if (mAnim != null && mClip != null)
				{
					mAnim.Play(mClip.name);
				}
				PlaySound();
			}
		}
		else if (mDoorState == DoorState.Playing)
		{
			mCloseDoorTimeDelta += Time.deltaTime;
			if (mClip == null || mCloseDoorTimeDelta >= mClip.length)
			{
				mDoorState = DoorState.Opened;
			}
		}
	}

	// The door opens after the round's time for it in the current room (at once when it has
	// none); returns that time.
	public float OnOpenTheDoor(int round)
	{
		float during = BattleRoomManager.Instance.GetDoorDuring(round, mDoorID);
		mDoorState = DoorState.Closed;
		mCloseDoorTimeDelta = 0f;
		mDoorOpenDuring = Mathf.Max(during, Mathf.Epsilon);
		return during;
	}

	public void OnCloseTheDoor()
	{
		mDoorState = DoorState.Closed;
		mDoorOpenDuring = 0f;
		if (mAnim != null)
		{
			mAnim.Stop();
		}
	}

	private void PlaySound()
	{
		AudioManager.Instance.PlaySound(mDoorSoundName);
	}
}
