/*
 * Holds an ArmController reference and exposes public fill and sound methods whose bodies are
 * empty.
 */
using UnityEngine;

public class OnFillAfterEvent : MonoBehaviour {

    public ArmController armContrl;



    public void OnFillComplete() { }
    public void PlayFillSound() { }
    public void PlayGunOpenSound() { }
    public void PlayGunCloseSound() { }
    public void PlayReloadSound() { }
}
