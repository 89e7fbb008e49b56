/*
 * Asks an Android Java helper class a yes/no question about installed packages. Has returns false
 * on any other platform. On Android it calls the static Has method with the current activity, a
 * package name and an in-app billing service action, and returns that bool.
 */
using UnityEngine;
using UnityEngine.Networking;
using AW.Res;
using VELVEREN.Data;
using VELVEREN.Util.Storage;
using VELVEREN.Util;
using AW.Cache;
using VELVEREN.Util.Log;
using ET;
using VELVEREN.Util.AssetsBundle;
using VELVEREN.Entity.AB;
using VELVEREN.Entity;
using VELVEREN.Message;
using Google.Protobuf;
using PureMVC.Patterns.Facade;

using AW.Att;
using BansheeGz.BGDatabase;
using VELVEREN.Loader;
using AW.UI;
using UnityEngine.U2D;
using UnityEngine.Events;
using AW.Conf;

namespace quarolio
{
    public class Blacklist
    {
        /// <summary>
        /// Null until ajcUtils is first read; after that the same Java class handle is returned on
        /// every read.
        /// </summary>
        private static UnityEngine.AndroidJavaClass _ajcUtils = null;
        public static bool Has()
        {
            if (Application.platform != RuntimePlatform.Android)
                return false;

            var has = false;
            // Calls into the Java helper, so an exception from the Java side or a missing class
            // surfaces here.
            has = ajcUtils.CallStatic<bool>("Has", GamePlayActivity.Instance, "com.android.vending", "com.android.vending.billing.InAppBillingService.BIND");

            return has;
        }

        public static UnityEngine.AndroidJavaClass ajcUtils
        {
            get
            {
                if (_ajcUtils != null)
                    return _ajcUtils;

                _ajcUtils = new UnityEngine.AndroidJavaClass("com.quarolio.gleague.utils.PackageUtils");
                return _ajcUtils;
            }
        }
    }


}
