/*
 * Mirrors the stamina clock onto UI text. It subscribes to PhysicalContrl.OnChange in Start, which
 * the clock raises every frame, and unsubscribes on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountDownPanel : MonoBehaviour
{
    void Awake()
    {
    }

    // The stamina shown is the one the scene's stamina clock tells.
    private void Start()
    {
        mPhyVauleCtrl = FindObjectOfType<PhysicalContrl>();
        mPhyVauleCtrl.OnChange += OnVauleChanged;
    }

    private void Update()
    {
    }

    void OnVauleChanged(int phyVaule, string countDown, bool enable)
    {
        physicalvalVaule.text = phyVaule.ToString();
        countDownText.text = countDown;
        // The countdown background shows only while stamina is under the cap.
        countDownBg.SetActive(enable);
    }

    private void OnDestroy()
    {
        mPhyVauleCtrl.OnChange -= OnVauleChanged;
    }

    private PhysicalContrl mPhyVauleCtrl;

    public Text physicalvalVaule;
    public Text countDownText;
    public GameObject countDownBg;
}
