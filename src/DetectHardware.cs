// The device's hardware description that equipment loaders and Core keep (Core.hardware).
public class DetectHardware
{
}
