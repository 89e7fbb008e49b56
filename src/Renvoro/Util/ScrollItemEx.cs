using UIPlugs.ScrollCircleMaker;
using UnityEngine;

namespace Renvoro.Util
{
    public static class ScrollItemEx
    {
        // Whether the item is the circular scroller's head or tail filler, which never shows a level.
        public static bool currentHeadOrTail(this Transform item)
        {
            return item == ScrollView.scrollView.head || item == ScrollView.scrollView.tail;
        }
    }
}
