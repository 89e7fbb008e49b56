using UnityEngine;

// The in-game log viewer; full-screen panels hide it.
public class Reporter : MonoBehaviour
{
	public static void HiddenReporter()
	{
		foreach (Reporter reporter in FindObjectsOfType<Reporter>())
		{
			reporter.gameObject.SetActive(false);
		}
	}
}
