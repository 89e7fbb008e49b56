using System.Collections;
using AWCore;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VELVEREN;
using VELVEREN.Command;

public class LoadingView : MonoBehaviour
{
	private Animation anim
	{
		get
		{
			if (_anim == null)
			{
				_anim = GetComponent<Animation>();
			}
			return _anim;
		}
	}

	private AudioListener mAudio
	{
		get
		{
			if (_audio == null)
			{
				_audio = GetComponent<AudioListener>();
			}
			return _audio;
		}
	}

	[SerializeField]
	private LoadingSlide slide;

	/// <summary>
	/// Both bar Images are private but serialized, so they are set in the Inspector rather than
	/// looked up.
	/// </summary>
	[SerializeField]
	private Image progress;

	[SerializeField]
	private Image progress_highlight;

	[SerializeField]
	private GameObject goCanvas;

	private Animation _anim;

	private AudioListener _audio;

	private float t_FadeInOut;

	public void reportProgress(float v)
	{
		progress.fillAmount = v;
		progress_highlight.fillAmount = v;
	}

	// Shows the loading screen with its animation of the given type, silent when muted.
	public void showLoadingView(bool mute, string type)
	{
		goCanvas.SetActive(true);
		setMute(mute);
		anim.Play(type);
	}

	public void setMute(bool mute)
	{
		mAudio.enabled = !mute;
	}

	// The loading scene: shows itself (silent when the music is off) with its slide moving, and loads the level SceneMgr stored under
	// "LoadingLevel", its progress going to the view through the mediator.
	private void Start()
	{
		UnityFacade.Instance.RegisterMediator(new LoadingMediator());
		showLoadingView(!CacheData.instance.ShouldPlayAudio(), UMessage.LoadingView);
		slide.jumpLoop();
		StartCoroutine(LoadLevel());
	}

	private IEnumerator LoadLevel()
	{
		AsyncOperation op = SceneManager.LoadSceneAsync((int)PlayerPrefs.GetFloat("LoadingLevel"));
		while (!op.isDone)
		{
			CoreBase.SendNotification(NotificationName.LoadingProgress, op.progress);
			yield return null;
		}
	}

	private void OnDestroy()
	{
		UnityFacade.Instance.RemoveMediator(nameof(LoadingMediator));
	}
}
