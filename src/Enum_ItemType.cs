// Kinds of shop items.
public enum Enum_ItemType
{
    weapon,
}
