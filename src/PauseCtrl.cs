using UnityEngine;
using quarolio;

public class PauseCtrl : MonoBehaviour
{
	[SerializeField]
	private ShootView view;

	// The back button and the pause panel (shown while paused).
	public GameObject backBtn;
	public GameObject pauseObj;

	private bool Pause = false;
	/// <summary>
	/// Not serialized, so the Inspector cannot set it; it stays null until code assigns it.
	/// </summary>
	Shooter shooter;
	void Start()
	{
	}
	// Update is called once per frame
	void Update()
	{
	}
	// Stops the game's time and shows the pause panel while paused; start hides it and lets time run.
	public void PauseOrStart(bool isPause)
	{
		Pause = isPause;
		Time.timeScale = isPause ? 0 : 1;
		pauseObj.SetActive(isPause);
	}
}
