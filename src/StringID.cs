// The game's texts by id, in the current language (the Language table).
public static class StringID
{
    public static string Find(int id)
    {
        return GameTable.Language.GetByKey(id).Content;
    }
}
