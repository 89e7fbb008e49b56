using System.Collections.Generic;
using UnityEngine;

namespace VELVEREN.Data
{
    public static class PlayerUtil
    {
        // The index num stands for, kept inside a list of count items.
        public static int pickIndex(int count, int num)
        {
            return Mathf.Clamp(num, 0, count - 1);
        }

        public static T pickParam<T>(List<T> list, int index)
        {
            return list[index];
        }
    }
}
