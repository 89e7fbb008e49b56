/*
 * Pauses a battle behind a panel by zeroing Time.timeScale and turning off joystick buttons and
 * the shooting view's aim toggle, and undoes all of it on resume. The home and replay buttons
 * resume first, then unload effects and player health and load the lobby or the current scene
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PausePanelManager : MonoBehaviour
{
	public Button btnMain;
	public Button btnReplay;
	public Animation mAnimation;
	public Button btnClose;
	[HideInInspector]
	public PracticeShootView praShootView;
	public GameObject goPoint;

	void Start()
	{
		btnMain.onClick.AddListener(OnClickBtnMain);
		mAnimation["Home"].speed = 2;

		btnReplay.onClick.AddListener(() =>
		{
			if (StaticConstants.RecordEnterGame)
			{
				AdMgr.Instance.ShowNoVedio(30);
			}
			DoJob(1);
		});

		btnClose.onClick.AddListener(()=>{
            OnResume();
        });
	}

	// Shown over the battle (practice or not), which pauses behind it.
	public void OpenPanel(bool isPracticeMode)
	{
		gameObject.SetActive(true);
		OnPause();
	}

	void OnClickBtnMain()
	{
		if (StaticConstants.RecordEnterGame)
		{
			AdMgr.Instance.ShowNoVedio(30);
		}
		DoJob(0);

	}

	/// <summary>
	/// Replay passes 1 and home passes 0: home loads the lobby, replay the battle's scene again.
	/// </summary>
	void DoJob(int stageId)
	{
		if (FacadeInit.Instance<MyNewUserTaskInfoManager>().taskState != TaskState.FinishAll)
		{
			FacadeInit.Instance<MyNewUserTaskInfoManager>().UpdateTask(TaskType.AddClickBtn, 1);
		}

		// Resuming first matters because Time.timeScale is global and stays at 0 across a scene
		// load.
		OnResume();
		mAnimation[MyConfig.HOMEPANEL].speed = 2;
		mAnimation.Play(MyConfig.HOMEPANEL);
		mAnimation.transform.Find("BackHome").GetComponent<Button>().interactable = false;
		mAnimation.transform.Find("Replay").GetComponent<Button>().interactable = false;
		gameObject.SetActive(false);

		Facade.Instance<FxManager>().Dispose();
		PlayerHealth.Intance.UnInit();
		SceneManager.LoadScene(stageId == 0 ? "main" : SceneManager.GetActiveScene().name);
	}

	public float OnPause()
	{
		Time.timeScale = 0;
		int temp = 0;

		// FindObjectsOfType returns only active joysticks; temp counts the buttons this call
		// turned off, and btnDontAim is disabled only when it is above zero.
		var joyStick = FindObjectsOfType<Joystick>();
		foreach (var j in joyStick)
		{
			if (j.GetComponent<Button>() && j.GetComponent<Button>().interactable == true)
			{
				temp++;
				j.GetComponent<Button>().interactable = false;
			}
		}
		praShootView.isPause = true;

		if (temp >0)
		{
		if(praShootView.btnDontAim.enabled)
			praShootView.btnDontAim.enabled = false;
		}


		// OnPause and OnResume both return the same constant 0.51 whatever they changed.
		return 0.51f;
	}

	public float OnResume()
	{
		int temp = 0;
		Time.timeScale = 1;
		var joyStick = FindObjectsOfType<Joystick>();
		// Every joystick button found non-interactable is turned back on, not only those OnPause
		// turned off.
		foreach (var j in joyStick)
		{
			if (j.GetComponent<Button>() && j.GetComponent<Button>().interactable == false)
			{
				temp++;
				j.GetComponent<Button>().interactable = true;
			}
		}
		praShootView.isPause = false;

		if (temp > 0)
		{
			if (praShootView.btnDontAim.enabled==false)
				praShootView.btnDontAim.enabled = true;
		}

		return 0.51f;
	}
}
