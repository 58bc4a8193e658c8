// Stand-in for Android.Graphics (Android host): written from this repository's callers; not the real API.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public static Color Transparent => new Color(0);

        public int ToArgb() => _argb;

        public byte A => (byte)((uint)_argb >> 24);

        /// <summary>Parses "#RRGGBB" or "#AARRGGBB"; anything else throws like the platform does.</summary>
        public static Color ParseColor(string colorString)
        {
            // Android also accepts colour names such as "red", which throw here; non-hex digits
            // after '#' throw FormatException from uint.Parse.
            if (colorString == null || !colorString.StartsWith("#") || (colorString.Length != 7 && colorString.Length != 9))
            {
                throw new ArgumentException("Unknown color");
            }

            var value = uint.Parse(colorString.Substring(1), NumberStyles.HexNumber);
            return new Color((int)(colorString.Length == 7 ? value | 0xFF000000 : value));
        }

        public override string ToString() => "#" + ((uint)_argb).ToString("X8");
    }

    public enum Format
    {
        Translucent = -3
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class PorterDuff : Java.Lang.Object
    {
        public sealed class Mode : Java.Lang.Object
        {
            public static readonly Mode Multiply = new Mode();
        }
    }

    public class Shader : Java.Lang.Object
    {
        public sealed class TileMode : Java.Lang.Object
        {
            public static readonly TileMode Mirror = new TileMode();
        }
    }

    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, TileMode tile)
        {
        }
    }

    public enum TypefaceStyle
    {
        Bold = 1
    }

    public class Typeface : Java.Lang.Object
    {
        public static Typeface Default { get; } = new Typeface();

        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface();
    }

    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;

        public int Height() => Bottom - Top;
    }

    public class RectF : Java.Lang.Object
    {
        public RectF(float left, float top, float right, float bottom)
        {
        }
    }

    /// <summary>Paint settings; text is measured as 0.6 em per character.</summary>
    public class Paint : Java.Lang.Object
    {
        public sealed class Style : Java.Lang.Object
        {
            public static readonly Style Fill = new Style();
            public static readonly Style Stroke = new Style();
        }

        public sealed class Align : Java.Lang.Object
        {
            public static readonly Align Left = new Align();
            public static readonly Align Center = new Align();
            public static readonly Align Right = new Align();
        }

        /// <summary>
        /// Starts transparent and is kept apart from Alpha; a new Android Paint is opaque black,
        /// and its alpha is the colour's alpha byte.
        /// </summary>
        public Color Color { get; set; }
        public float StrokeWidth { get; set; }
        public Align TextAlign { get; set; } = Align.Left;
        public float TextSize { get; set; } = 12;
        public int Alpha { get; set; } = 255;

        /// <summary>
        /// The shader is returned but not kept, like the typeface and filter below; Android stores
        /// them on the paint.
        /// </summary>
        public Shader SetShader(Shader shader) => shader;

        public void SetStyle(Style style)
        {
        }

        public Typeface SetTypeface(Typeface typeface) => typeface;

        public ColorFilter SetColorFilter(ColorFilter filter) => filter;

        public float MeasureText(string text) => text.Length * TextSize * 0.6f;

        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            bounds.Left = 0;
            bounds.Top = -(int)TextSize;
            bounds.Right = (int)MeasureText(text.Substring(start, end - start));
            bounds.Bottom = 0;
        }
    }

    /// <summary>Nothing is rendered on the stand-in phone; the texts drawn are kept with their place and colour.</summary>
    public class Canvas : Java.Lang.Object
    {
        public List<(string Text, float X, float Y, Color Color)> Texts { get; } = new List<(string, float, float, Color)>();

        public void DrawRect(RectF rect, Paint paint)
        {
        }

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }

        public void DrawText(string text, float x, float y, Paint paint) => Texts.Add((text, x, y, paint.Color));
    }

    /// <summary>An image kept as its encoded bytes.</summary>
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(byte[] bytes)
        {
            Bytes = bytes;
        }

        internal byte[] Bytes { get; }

        public sealed class Config : Java.Lang.Object
        {
            public static readonly Config Argb8888 = new Config();
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            public static readonly CompressFormat Png = new CompressFormat();
        }

        /// <summary>
        /// Format and quality are ignored: the loaded bytes are written unchanged, so the output
        /// keeps their encoding rather than becoming PNG.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            stream.Write(Bytes, 0, Bytes.Length);
            return true;
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public Bitmap.Config InPreferredConfig { get; set; }
        }

        /// <summary>
        /// Any bytes become a bitmap without being decoded; Android returns null when the data
        /// cannot be decoded.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => data == null ? null : new Bitmap(data.AsSpan(offset, length).ToArray());

        public static Bitmap DecodeFile(string pathName, Options opts) => File.Exists(pathName) ? new Bitmap(File.ReadAllBytes(pathName)) : null;
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public abstract int Opacity { get; }

        public abstract void Draw(Canvas canvas);

        public abstract void SetAlpha(int alpha);

        public abstract void SetColorFilter(ColorFilter colorFilter);
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }

        /// <summary>
        /// Fixed at 1; Android's ColorDrawable returns OPAQUE, TRANSLUCENT or TRANSPARENT depending
        /// on its colour's alpha.
        /// </summary>
        public override int Opacity => 1;

        public override void Draw(Canvas canvas)
        {
        }

        public override void SetAlpha(int alpha)
        {
        }

        public override void SetColorFilter(ColorFilter colorFilter)
        {
        }
    }

    /// <summary>A drawable resource (icon, background) known by its id.</summary>
    internal class ResourceDrawable : ColorDrawable
    {
        public ResourceDrawable(int id) : base(Color.Transparent)
        {
            Id = id;
        }

        public int Id { get; }
    }
}
