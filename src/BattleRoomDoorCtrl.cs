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

	private const string mDoorSoundName = "tiemen";

	private void Awake()
	{
	}

	private void Update()
	{
	}

	public float OnOpenTheDoor(int round)
	{
		float result = default(float);
		return result;
	}

	public void OnCloseTheDoor()
	{
	}

	private void PlaySound()
	{
	}
}
