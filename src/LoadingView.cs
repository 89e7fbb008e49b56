using UnityEngine;
using UnityEngine.UI;

public class LoadingView : MonoBehaviour
{
	private Animation anim
	{
		get
		{
			return null;
		}
	}

	private AudioListener mAudio
	{
		get
		{
			return null;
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
	}

	public void showLoadingView(bool mute, string type)
	{
	}

	public void setMute(bool mute)
	{
	}

	private void Start()
	{
	}
}
