// Message to the server: the common prop prop_id of kind prop_type is unlocked.
public class PurchasedUnlockCommonProp
{
    public int prop_id;
    public int prop_type;
}
