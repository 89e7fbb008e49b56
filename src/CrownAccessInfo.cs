// A crown point reached by a shot, flown to the crown counter on the battle screen.
public class CrownAccessInfo
{
}
