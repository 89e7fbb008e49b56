// Config rows the dungeon reads by id or type; no table of these ships, so lookups find none and
// the callers take their fallbacks.
public class GlobalConfigDefine
{
    public int ID;
    public string initValue;
}

// A text of the local config by key.
public class LocalConfigDefine
{
    public string key;
    public string value;
}

public class dungeon_shop_order
{
    public int ID;
    public int type;
    public int shop_order;
}

public class gun_main_shop_order
{
    public int ID;
    public int type;
    public int shop_order;
}

public class weapon_main_shop_order
{
    public int ID;
    public int type;
    public int shop_order;
    public int original_id;
}

// How many items a box gives: a range whose ends are in or out (closed or not).
public class BoxRateDefine
{
    public int ID;
    public int From;
    public bool FromClose;
    public int To;
    public bool ToClose;
}

// The equipment a box draws from, with the weight of each.
public class EquipGoodDefine
{
    public int ID;
    public int[] Weight;
    public int[] Award;
}
