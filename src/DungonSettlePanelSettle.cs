using System;

public partial class DungonSettlePanel
{
    // Shows the settlement; its quit button runs the leave job, then the caller's callback.
    private void OnSettle(Action callBack)
    {
        gameObject.SetActive(true);
        btnFailQuit.onClick.RemoveAllListeners();
        btnFailQuit.onClick.AddListener(() =>
        {
            doJob();
            if (callBack != null)
            {
                callBack();
            }
        });
    }
}
