// The shooter of the Chang'an field, which aims without the crosshair search.
public class ChangAn : Shooter
{
}
