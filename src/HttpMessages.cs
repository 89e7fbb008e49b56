using System.Collections.Generic;

// The request and reply messages of the backend's boot calls, sent and read as JSON.
public class MessageBuilder<T> where T : new()
{
    private readonly T message = new T();

    public T Build()
    {
        return message;
    }
}

// The build's channel and platform, which the resource addresses are for.
public class GetResourceAddressRequest
{
    public string Channel = VELVEREN.CoreBase.Channel;
    public string Platform = VELVEREN.CoreBase.Platform;

    public static MessageBuilder<GetResourceAddressRequest> CreateBuilder()
    {
        return new MessageBuilder<GetResourceAddressRequest>();
    }
}

// One address the backend gives: 1 the resource address, 2 the HTTP resource address, 3 the environment switch.
public class ResourceAddressConfig
{
    public int AddressType;
    public string Address;
}

public class GetResourceAddressReply
{
    public List<ResourceAddressConfig> Configs = new List<ResourceAddressConfig>();
}

// The saved login whose init data is asked for.
public class GetInitRequest
{
    public string PlayFabId = DataManager.APPDATA.PlayFabId;

    public static MessageBuilder<GetInitRequest> CreateBuilder()
    {
        return new MessageBuilder<GetInitRequest>();
    }
}

public class LoginPlayerInfo
{
    public string PlayerID;
}

// The init data: the logged-in player and the A/B test groups the player is in.
public class GetInitResponse
{
    public LoginPlayerInfo PlayerInfo;
    public Dictionary<string, int> ContrastTest = new Dictionary<string, int>();
}
