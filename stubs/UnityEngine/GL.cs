// Stand-in for UnityEngine.GL (Unity engine): immediate-mode drawing calls accepted as no-ops; nothing is drawn.
namespace UnityEngine
{
    /// <summary>Immediate-mode drawing; the stand-in has no pixels, so every call does nothing.</summary>
    public static class GL
    {
        public const int LINE_STRIP = 2;
        public const int QUADS = 7;

        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadProjectionMatrix(Matrix4x4 mat) { }
        public static void LoadIdentity() { }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void TexCoord2(float x, float y) { }
        public static void Vertex3(float x, float y, float z) { }
    }
}
