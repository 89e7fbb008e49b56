// Ad placements the settlement reports to the page hosting the game.
public static class AdvertLocation
{
    public const int ComeBack = 1;
}
