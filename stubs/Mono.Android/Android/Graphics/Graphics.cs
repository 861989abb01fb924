// Stand-in for Android.Graphics: colours, bitmaps that keep their PNG bytes and size (no pixels are kept, so drawing on a
// canvas changes nothing), the 3x3 matrix of the image viewer, and drawables.
using System;
using System.Globalization;
using System.Linq;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        public byte A { get; }

        public static Color Black => new Color(0, 0, 0);

        public static Color White => new Color(255, 255, 255);

        public static Color Blue => new Color(0, 0, 255);

        public static Color Transparent => new Color(0, 0, 0, 0);

        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

        /// <summary>"#RRGGBB" or "#AARRGGBB".</summary>
        public static Color ParseColor(string colorString)
        {
            // Only the hex forms work here. A colour name such as "red", which Android accepts,
            // makes uint.Parse throw a FormatException instead.
            uint argb = uint.Parse(colorString.TrimStart('#'), NumberStyles.HexNumber);
            return new Color((int)(argb >> 16) & 255, (int)(argb >> 8) & 255, (int)argb & 255, colorString.Length == 7 ? 255 : (int)(argb >> 24));
        }

        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        readonly Config _config;

        internal Bitmap(int width, int height, Config config, byte[] data)
        {
            Width = width;
            Height = height;
            _config = config;
            Data = data;
        }

        public int Width { get; }

        public int Height { get; }

        /// <summary>The encoded image it was decoded from, if any.</summary>
        internal byte[] Data { get; }

        public Config GetConfig() => _config;

        /// <summary>
        /// There is no size check here, whereas Android throws for a width or height of zero or
        /// less. The bitmap gets no encoded data.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height, config, null);

        public override string ToString() => $"bitmap {Width}x{Height}";

        public sealed class Config : Java.Lang.Object
        {
            public static readonly Config Argb8888 = new Config();
        }
    }

    public static class BitmapFactory
    {
        static readonly byte[] _pngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        /// <summary>Reads the size from the PNG header; null when the bytes are not a PNG image.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            // Android also decodes JPEG, GIF, WebP and other formats, but here any of them gives
            // null.
            if (length < 24 || !data.Skip(offset).Take(8).SequenceEqual(_pngSignature))
            {
                return null;
            }
            int width = ReadInt(data, offset + 16);
            int height = ReadInt(data, offset + 20);
            return new Bitmap(width, height, Bitmap.Config.Argb8888, data.Skip(offset).Take(length).ToArray());
        }

        static int ReadInt(byte[] data, int offset) => (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
    }

    public sealed class Paint : Java.Lang.Object
    {
    }

    public sealed class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap)
        {
        }

        public void DrawColor(Color color)
        {
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
        {
        }
    }

    public sealed class Rect : Java.Lang.Object
    {
        public Rect(int left, int top, int right, int bottom)
        {
        }
    }

    public sealed class RectF : Java.Lang.Object
    {
        public RectF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; }

        public float Top { get; }

        public float Right { get; }

        public float Bottom { get; }
    }

    public sealed class PointF : Java.Lang.Object
    {
        public float X;
        public float Y;

        public PointF()
        {
        }

        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public sealed class Typeface : Java.Lang.Object
    {
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
    }

    /// <summary>An affine 3x3 matrix, values in the order scaleX, skewX, transX, skewY, scaleY, transY, persp0, persp1, persp2.</summary>
    public sealed class Matrix : Java.Lang.Object
    {
        public const int MscaleX = 0;

        readonly float[] _values = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

        public void Set(Matrix src)
        {
            Array.Copy(src?._values ?? new Matrix()._values, _values, 9);
        }

        public void GetValues(float[] values) => Array.Copy(_values, values, 9);

        public bool PostTranslate(float dx, float dy) => PostConcat(1, 1, dx, dy);

        public bool PostScale(float sx, float sy, float px, float py) => PostConcat(sx, sy, px - sx * px, py - sy * py);

        /// <summary>
        /// stf is not read, so every call centres the way ScaleToFit.Center would. Android also
        /// offers Fill, Start and End.
        /// </summary>
        public bool SetRectToRect(RectF src, RectF dst, ScaleToFit stf)
        {
            Set(null);
            float width = src.Right - src.Left;
            float height = src.Bottom - src.Top;
            if (width <= 0 || height <= 0)
            {
                return false;
            }
            float scale = Math.Min((dst.Right - dst.Left) / width, (dst.Bottom - dst.Top) / height);
            float dx = dst.Left - src.Left * scale + ((dst.Right - dst.Left) - width * scale) / 2;
            float dy = dst.Top - src.Top * scale + ((dst.Bottom - dst.Top) - height * scale) / 2;
            return PostConcat(scale, scale, dx, dy);
        }

        /// <summary>This = [sx 0 tx; 0 sy ty; 0 0 1] x this.</summary>
        bool PostConcat(float sx, float sy, float tx, float ty)
        {
            for (int column = 0; column < 3; column++)
            {
                float bottom = _values[6 + column];
                _values[column] = sx * _values[column] + tx * bottom;
                _values[3 + column] = sy * _values[3 + column] + ty * bottom;
            }
            return true;
        }

        public override bool Equals(object obj) => obj is Matrix other && _values.SequenceEqual(other._values);

        public override int GetHashCode() => _values.Aggregate(17, (hash, value) => hash * 31 + value.GetHashCode());

        public sealed class ScaleToFit : Java.Lang.Object
        {
            public static readonly ScaleToFit Center = new ScaleToFit();
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal string Name { get; set; }

        public override string ToString() => Name ?? base.ToString();
    }

    public sealed class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
            Name = "color " + color;
        }

        public Color Color { get; }
    }

    public sealed class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
            Name = bitmap?.ToString();
        }

        public Bitmap Bitmap { get; }
    }
}
