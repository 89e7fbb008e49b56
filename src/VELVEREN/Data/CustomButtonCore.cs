using UnityEngine;

namespace VELVEREN.Data
{
    // The player's custom button layout, kept in PlayerPrefs: zoom kind and the hand of each gun kind.
    public class CustomButtonCore : Singleton<CustomButtonCore>
    {
        public int getZoomType()
        {
            return PlayerPrefs.GetInt("custom.zoomType", 0);
        }

        public Hand getHand(int gunType)
        {
            return (Hand)PlayerPrefs.GetInt("custom.hand." + gunType, (int)Hand.RightHand);
        }
    }
}
