// AdDislike: 负责Android平台广告相关负反馈的调用和处理
using UnityEngine;
using TTUnion.SimpleJSON;

namespace ByteDance.Union
{
    /// <summary>
    /// Dislikeを処理するためのAdManagerのラッパー。
    /// </summary>
    public sealed class AdDislike 
    {
        /// <summary>
        /// Android-side ad object; both methods forward to it by Java method name through
        /// AndroidJavaObject.Call.
        /// </summary>
        private readonly AndroidJavaObject ad;

        /// <summary>
        /// ダイアログを表示する。
        /// </summary>
        public void ShowDislikeDialog() {
            ad.Call("showDislikeDialog");
        }

        /// <summary>
        /// デフォルトのダイアログでdislikeを処理する。
        /// </summary>
        public void SetDislikeInteractionCallback(IDislikeInteractionListener listener) {
            // A Java object of the named class is built with the listener as its constructor
            // argument, then registered on the ad as the dislike callback.
            AndroidJavaObject dislikeProxy = new AndroidJavaObject("com.bytedance.unity.dislikeProxy", listener);
            ad.Call("setDislikeInteractionCallback", dislikeProxy);
        }
    }
}
