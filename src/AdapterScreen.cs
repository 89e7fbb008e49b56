using UnityEngine;

// The screen's size in pixels and in world units as a camera sees it.
public static class AdapterScreen
{
    public static (float, float) ScreenSize()
    {
        return (Screen.width, Screen.height);
    }

    // The world size the screen covers at the camera's orthographic size.
    public static (float, float) ScreenToWorldSize(Camera camera, float screenWidth, float screenHeight)
    {
        float worldHeight = camera.orthographicSize * 2f;
        return (worldHeight * screenWidth / screenHeight, worldHeight);
    }
}
