using UnityEngine;
using UnityEngine.UI;

public class CountDownPanel : MonoBehaviour
{
    void Awake()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Matches PhysicalContrl.OnChange (int, string, bool): energy value, countdown text, and
    /// whether to show the countdown.
    /// </summary>
    void OnVauleChanged(int phyVaule, string countDown, bool enable)
    {
    }

    private void OnDestroy()
    {
    }

    private PhysicalContrl mPhyVauleCtrl;

    public Text physicalvalVaule;
    public Text countDownText;
    public GameObject countDownBg;
}
