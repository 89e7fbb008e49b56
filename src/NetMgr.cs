using UnityEngine;

// The game's messages to its server: each is posted to the backend as JSON at its kind's name
// (KeyUpdate, ItemUpdate ...), as the game's other backend requests are.
public class NetMgr
{
    public static readonly NetMgr instance = new NetMgr();

    public bool isReachability()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public void SendMessage<T>(T message)
    {
        MyHttpRequest.GetHttpData<object>(UrlManager.BaseUrl + typeof(T).Name, message, reply => { });
    }

    public void SendMessage<T>() where T : new()
    {
        SendMessage(new T());
    }
}
