// How the camera reacts when a shot lands on a material: the wait before it moves and how high
// it rises.
public class MatData
{
    public float delayTime;
    public float cameraHeight;
}
