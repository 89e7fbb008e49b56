/*
 * Tracks "Loading" on wake and fades the ghost effect after three seconds; tracks "Loaded" on
 * destroy unless the application is quitting.
 */
using UnityEngine;

public class GhostEffectCtrl : MonoBehaviour
{
	public GhostEffect ghostEffect;

	private void Awake()
	{
		Tracking.Track("Loading");
		StartCoroutine(_Util.DelayCallback(3f, delegate
		{
			if (ghostEffect != null)
			{
				ghostEffect.FadeActive();
			}
		}));
	}

	private void OnDestroy()
	{
		if (!_Util._IsApplicationQuitting)
		{
			Tracking.Track("Loaded");
		}
	}
}
