// Stand-in for the Unity engine's camera, screen and textures; no renderer is rebuilt. No renderer
// component exists in the project, so the host hands the camera the picture of what the scene in
// view shows (Camera.scenePicture), and Render clears the screen and blends that picture over it.
using BigGustave;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        Depth = 3,
        Nothing = 4
    }

    public class Camera : Component
    {
        /// <summary>The main camera of the scene: the camera that woke last.</summary>
        public static Camera main { get; private set; }

        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor;

        /// <summary>Stand-in only: the RGBA picture of the scene in view, indexed [x, y] from the bottom left.</summary>
        public Color[,] scenePicture;

        void Awake()
        {
            main = this;
        }

        /// <summary>Fills the screen with backgroundColor when clearFlags is Color, then blends the scene picture over it.</summary>
        public void Render()
        {
            Color[,] frame = Screen.frame;
            if (frame == null || frame.GetLength(0) != Screen.width || frame.GetLength(1) != Screen.height)
                Screen.frame = frame = new Color[Screen.width, Screen.height];
            for (int x = 0; x < Screen.width; x++)
                for (int y = 0; y < Screen.height; y++)
                {
                    if (clearFlags == CameraClearFlags.Color) frame[x, y] = backgroundColor;
                    if (scenePicture == null || x >= scenePicture.GetLength(0) || y >= scenePicture.GetLength(1)) continue;
                    Color c = scenePicture[x, y];
                    Color b = frame[x, y];
                    frame[x, y] = new Color(c.r * c.a + b.r * (1f - c.a), c.g * c.a + b.g * (1f - c.a), c.b * c.a + b.b * (1f - c.a), c.a * c.a + b.a * (1f - c.a));
                }
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        /// <summary>What the last Render left on the screen.</summary>
        internal static Color[,] frame;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0f, 0f, 0f, 1f);
        public static Color white => new Color(1f, 1f, 1f, 1f);
        public static Color clear => new Color(0f, 0f, 0f, 0f);

        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);

        public override bool Equals(object other) => other is Color c && this == c;
        public override int GetHashCode() => (r, g, b, a).GetHashCode();
        public override string ToString() => "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public enum TextureFormat
    {
        RGBA32 = 4,
        ARGB32 = 5
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        readonly Color[,] pixels;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            pixels = new Color[width, height];
        }

        public int width => pixels.GetLength(0);
        public int height => pixels.GetLength(1);

        public Color GetPixel(int x, int y) => pixels[x, y];

        public void SetPixel(int x, int y, Color color)
        {
            pixels[x, y] = color;
        }

        /// <summary>Nothing to upload: there is no GPU copy.</summary>
        public void Apply()
        {
        }

        /// <summary>Copies the source rectangle of the screen into this texture at (destX, destY).</summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            for (int x = 0; x < (int)source.width; x++)
                for (int y = 0; y < (int)source.height; y++)
                {
                    int sx = (int)source.x + x, sy = (int)source.y + y;
                    if (destX + x < width && destY + y < height && Screen.frame != null && sx < Screen.frame.GetLength(0) && sy < Screen.frame.GetLength(1))
                        pixels[destX + x, destY + y] = Screen.frame[sx, sy];
                }
        }

        /// <summary>An RGBA PNG, top row first; each channel is clamped to 0..1 and a NaN is written as 0.</summary>
        public byte[] EncodeToPNG()
        {
            PngBuilder png = PngBuilder.Create(width, height, true);
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    Color c = pixels[x, y];
                    png.SetPixel(new Pixel(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a), false), x, height - 1 - y);
                }
            return png.Save();
        }

        static byte ToByte(float channel)
        {
            if (float.IsNaN(channel)) return 0;
            return (byte)System.Math.Round(System.Math.Clamp(channel, 0f, 1f) * 255f);
        }
    }
}
