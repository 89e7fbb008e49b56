using UnityEngine;
using UnityEngine.UI;

public class LoadingUI : MonoBehaviour
{
	public RectTransform[] m_Rect;

	[SerializeField]
	private Transform annular_big;

	[SerializeField]
	private Transform annular_small;

	[SerializeField]
	private Text tapToStart;

	private void Start()
	{
	}

	/// <summary>
	/// Unity calls this every frame while the component is enabled.
	/// </summary>
	private void Update()
	{
	}

	// Loading is over: the "tap to start" text shows.
	public void OnLoaded()
	{
		tapToStart.gameObject.SetActive(true);
	}
}
