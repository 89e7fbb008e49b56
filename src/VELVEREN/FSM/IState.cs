namespace VELVEREN.FSM
{
    // A state that was entered: it calls the listener's handler for that state.
    public interface IState<T>
    {
        void OnEnter(object listener);
    }
}
