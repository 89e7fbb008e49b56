/// <summary> 消息名称命名的地方 </summary>
public static class UMessage
{
    // config 读取完毕
    public const string ConfigReaded = "cred";

 
    // 游戏UI
    public const string GameUI = "ready";

    // ui注册完毕
    public const string RecUI = "wready";

    // 缓存完毕
    public const string RecAll = "reca";

    // 一个缓存完毕
    public const string RecOne = "reco";

    // 开始缓存
    public const string RecStart = "recs";

    // 射击准备
    public const string ShootReady = "sready";

    // 射击结束
    public const string ShootEnd = "free";

    // 退出界面
    public const string QuitView = "quit";

    // 加载界面
    public const string LoadingView = "loading";

    // 加载进度
    public const string LoadingPro = "loadpro";

    // 加载声音
    public const string LoadingMute = "loadmute";

    // 静音
    public const string MUTE = "mute";

    // 取消静音
    public const string UNMUTE = "unmute";

    // 显现
    public const string Show = "in";

    // 隐藏
    public const string Hide = "out";

}
