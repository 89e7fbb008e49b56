// The messages the hall's panels send through MessageListenerMgr.
public enum RespondType
{
    HallToComicor,
    HallToPK,
    ShowMainCamera,
    HallToWee,
    ShowUI,
    InitPlayerData,
    AddCoin
}
