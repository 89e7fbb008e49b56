// Data handed to a scene through a wrapper: whether it was wrapped, and the event that did it.
public class WrapperData
{
    public bool wraped;
    public string evtName;
}
