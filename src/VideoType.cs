// The kinds of rewarded video the game offers.
public enum VideoType
{
    VideoSmall
}
