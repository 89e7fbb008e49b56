// A price: its currency and amount.
public class PayParam
{
    public Global.CurrencyType type;
    public int AMOUNT;
}
