using System.Collections.Generic;

// Collection helpers: a random element, and the elements joined into one text.
public static class CollectionExtensions
{
    public static T RandomItem<T>(this T[] array)
    {
        return array[UnityEngine.Random.Range(0, array.Length)];
    }

    public static T Random<T>(this IEnumerable<T> items)
    {
        List<T> list = new List<T>(items);
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    public static string MergeToString<T>(this IEnumerable<T> items)
    {
        return string.Join(",", items);
    }
}
