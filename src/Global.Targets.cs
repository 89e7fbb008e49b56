using UnityEngine;

// What the physics mini-games use of Global: its exception log and its timer (a call after a
// delay, run on Global).
public partial class Global
{
    public ExceptionLog ExceptionHanlde
    {
        get { return new ExceptionLog(); }
    }

    public GlobalTimer Timer
    {
        get { return new GlobalTimer(this); }
    }

    public class ExceptionLog
    {
        public void LogError(string message, Object context)
        {
            Debug.LogError(context != null ? message + " (" + context.name + ")" : message);
        }
    }

    public class GlobalTimer
    {
        private readonly MonoBehaviour mOwner;

        public GlobalTimer(MonoBehaviour owner)
        {
            mOwner = owner;
        }

        public Coroutine SetTimerOut(System.Action action, float delay)
        {
            return mOwner.StartCoroutine(_Util.DelayCallback(delay, action));
        }
    }
}
