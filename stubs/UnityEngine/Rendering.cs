// Stand-in for the Unity engine's rendering types: nothing is drawn, textures only keep their
// sizes, and the screen, camera and mouse are values that the caller sets.
namespace UnityEngine
{
    public enum FilterMode
    {
        Bilinear,
    }

    public enum RenderTextureFormat
    {
        ARGB32,
    }

    public enum RenderTextureReadWrite
    {
        Default,
    }

    public class Texture : Object
    {
        public int width;
        public int height;
        public FilterMode filterMode;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
            : this(width, height, depth)
        {
        }

        public static RenderTexture GetTemporary(int width, int height, int depth)
        {
            return new RenderTexture(width, height, depth);
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
        }

        public void Release()
        {
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Gives a new Shader for any name, even one that matches no shader, where Unity returns
        /// null.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
        }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void BlitMultiTap(Texture source, RenderTexture dest, Material mat, params Vector2[] offsets)
        {
        }
    }

    public static class Screen
    {
        private static int s_width = 1920;
        private static int s_height = 1080;

        public static int width { get { return s_width; } set { s_width = value; } }
        public static int height { get { return s_height; } set { s_height = value; } }
    }

    public class Camera : Component
    {
        /// <summary>
        /// Camera.main is never null here and belongs to no GameObject, whereas Unity returns null
        /// when no enabled camera is tagged MainCamera.
        /// </summary>
        private static readonly Camera s_main = new Camera();

        public static Camera main { get { return s_main; } }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public static class Input
    {
        private static Vector3 s_mousePosition;

        public static Vector3 mousePosition { get { return s_mousePosition; } set { s_mousePosition = value; } }
    }
}
