/*
 * Initializes the Facebook SDK on Awake and logs an app activation once initialization succeeds.
 * It also freezes game time while the SDK hides the game.
 */
using Facebook.Unity;
using UnityEngine;

public class FacebookSDKMgr : MonoBehaviour
{
	private void Awake()
	{
		FB.Init(new InitDelegate(this.InitCallback), new HideUnityDelegate(this.OnHideUnity), null);
	}

	private void InitCallback()
	{
		if (FB.IsInitialized)
		{
			FB.ActivateApp();
		}
		else
		{
			Debug.LogError("Failed to Initialize the Facebook SDK");
		}
	}

	private void OnHideUnity(bool isGameShown)
	{
		if (isGameShown)
		{
			Time.timeScale = 1f;
		}
		else
		{
			Time.timeScale = 0f;
		}
	}
}
