using UnityEngine;

// The unlock-by-video button of a shop weapon: its mark shows once the first of the two ads is watched.
public class UnlockWeaponManager : MonoBehaviour
{
	public GameObject watchedMark;

	public void InitWeaponUnlockManager(bool watchedOnce)
	{
		watchedMark.SetActive(watchedOnce);
	}
}
