// The cell's view: the currency animation of the view that holds it.
public abstract partial class ScrollableCell
{
    public CurrencyAniCtrl myView
    {
        get { return GetComponentInParent<CurrencyAniCtrl>(); }
    }
}
