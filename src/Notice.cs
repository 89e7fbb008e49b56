using System;

// The battle's notices: Send hands a notice and its data to whoever listens.
public class Notice : Singleton<Notice>
{
    public event Action<string, object> Received;

    public void Send(string name, object data)
    {
        Received?.Invoke(name, data);
    }
}
