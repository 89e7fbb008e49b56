// Something a tick machine moves on each frame.
public interface ITickableObject
{
    void Tick(float deltaTime);
}
