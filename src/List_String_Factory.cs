using System.Collections;
using System.Collections.Generic;

// Lists of target ids written as text: lists are separated by ';' and ids by ',', so "1,2;3" is
// two lists. items holds every id in order.
public class List_String_Factory : IEnumerable<List_String_Factory.Ids>
{
    public readonly List<int> items = new List<int>();
    private readonly List<Ids> mLists = new List<Ids>();

    public class Ids
    {
        public readonly List<int> items = new List<int>();

        // The one id of a list that must hold exactly one.
        public int getOnlyItem()
        {
            return items[0];
        }
    }

    // Null when an entry is not a whole number (so "12,,13" fails).
    public static List_String_Factory Parse(string text, int seed = 0)
    {
        List_String_Factory result = new List_String_Factory();
        if (string.IsNullOrEmpty(text))
            return result;
        foreach (string part in text.Split(';'))
        {
            Ids ids = new Ids();
            foreach (string entry in part.Split(','))
            {
                int id;
                if (!int.TryParse(entry.Trim(), out id))
                    return null;
                ids.items.Add(id);
                result.items.Add(id);
            }
            result.mLists.Add(ids);
        }
        return result;
    }

    // The one list of a text that must hold exactly one.
    public Ids getOnlyItem()
    {
        return mLists[0];
    }

    public IEnumerator<Ids> GetEnumerator()
    {
        return mLists.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
