using System;
using UnityEngine;

// The panel that buys bullets for a weapon; it calls back when the buying is done.
public class CBuyBulletsUI : MonoBehaviour
{
    public class BuyBulletsData
    {
        public int weaponId;
        public Action onComplete;

        public BuyBulletsData(int weaponId, Action onComplete)
        {
            this.weaponId = weaponId;
            this.onComplete = onComplete;
        }
    }
}
