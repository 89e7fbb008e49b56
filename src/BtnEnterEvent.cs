/*
 * Forwards an enter-button press to the assigned GameEnterCtrl's OnEnter.
 */
using UnityEngine;

public class BtnEnterEvent : MonoBehaviour
{
	public GameEnterCtrl gameEnterCtrl;

	public void OnBtnEnter()
	{
		gameEnterCtrl.OnEnter();
	}
}
