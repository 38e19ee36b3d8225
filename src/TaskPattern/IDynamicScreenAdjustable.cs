using UnityEngine;

namespace TaskPattern
{
    /// <summary>
    /// A layout that fits itself to the screen (width and height in pixels) seen by a camera.
    /// </summary>
    public interface IDynamicScreenAdjustable
    {
        void AdjustForScreenSize(float width, float height, Camera camera = null);
    }
}
