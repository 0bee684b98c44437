// Stand-in for Android.Graphics.Color and Android.Graphics.Matrix (Mono.Android).
namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            R = (byte) r;
            G = (byte) g;
            B = (byte) b;
            A = (byte) a;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte A { get; }
    }

    public class Matrix : Java.Lang.Object
    {
        /// <summary>
        /// Does nothing, unlike Android, which sets the matrix to a scale.
        /// </summary>
        public void SetScale(float sx, float sy)
        {
        }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
    }
}
