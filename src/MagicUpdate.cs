// Message to the server: the player gets amount of magic prop index_id.
public class MagicUpdate
{
    public int index_id;
    public int amount;
}
