using System;

// A purchase of props: a video one is paid by watching a video; any other is paid in the store
// (Billing). Its callbacks say whether it was paid.
public class OnBuy
{
    public const string BUY_TYPE_ADS = "ads";

    public string iap_name;
    public string price;
    public int quantity;
    public string scenes;
    public bool isSkipFailed;
    public bool isVideo;
    public Action payCallback;
    public Action payfailCallback;

    public void BuyThingsForProps(OnBuy buy)
    {
        Action<bool> done = paid =>
        {
            Action callback = paid ? buy.payCallback : buy.payfailCallback;
            if (callback != null)
            {
                callback();
            }
        };
        if (buy.isVideo || buy.scenes == BUY_TYPE_ADS)
        {
            AppInit.Instance.mAppsFlyer.PlayVideo(VideoType.VideoSmall, done);
            return;
        }
        Billing.Store.Purchase(buy.iap_name, (product, paid) =>
        {
            // A paid purchase goes to the analytics with its price, at the player's level.
            if (paid)
                quarolio.AdjuestHelper.Instance.LogPayment(float.TryParse(buy.price, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float value) ? value : 0f, product, buy.iap_name, quarolio.AdjuestHelper.Instance.GetOrderID(), State.level, buy.scenes);
            done(paid);
        });
    }
}
