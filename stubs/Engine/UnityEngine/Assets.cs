// Stand-in for Unity's asset types: Material, Texture, Texture2D, Sprite, AudioClip,
// AnimationClip. Nothing is drawn or played; a texture only knows its size.
namespace UnityEngine
{
    public class Material : Object { }

    public class Texture : Object
    {
        internal int w, h;
        public int width { get { return w; } }
        public int height { get { return h; } }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { w = width; h = height; }

        // Takes the size from PNG or JPEG data; other data gives false and an 8x8 texture, as Unity.
        public bool LoadImage(byte[] data)
        {
            int width, height;
            if (data != null && (Png(data, out width, out height) || Jpeg(data, out width, out height)))
            {
                w = width; h = height;
                return true;
            }
            w = h = 8;
            return false;
        }

        static bool Png(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d.Length < 24 || d[0] != 0x89 || d[1] != 'P' || d[2] != 'N' || d[3] != 'G') return false;
            width = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
            height = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
            return true;
        }

        // Walks the JPEG segments to the first start-of-frame marker.
        static bool Jpeg(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
            int i = 2;
            while (i + 9 < d.Length && d[i] == 0xFF)
            {
                int marker = d[i + 1], length = d[i + 2] << 8 | d[i + 3];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    height = d[i + 5] << 8 | d[i + 6];
                    width = d[i + 7] << 8 | d[i + 8];
                    return true;
                }
                i += 2 + length;
            }
            return false;
        }
    }

    public sealed class Sprite : Object
    {
        internal Texture2D tex;
        internal Rect area;
        internal Vector2 pivotPoint;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { tex = texture, area = rect, pivotPoint = pivot };
        }
    }

    // Clips carry no sound: their length is 0 seconds.
    public sealed class AudioClip : Object
    {
        public float length { get { return 0f; } }
    }

    public sealed class AnimationClip : Object { }
}
