// The UI animations played by name: each is the clip of that name on the panel's Animation.
public enum ActionType
{
    GuideCountdown,
    Settle,
    Common,
    SettleOther,
    LavaAni
}
