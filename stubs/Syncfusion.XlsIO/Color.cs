// Stands in for Syncfusion.Drawing.Color (shipped with the paid Syncfusion.XlsIO package):
// an ARGB colour value used for the workbook palette and cell fills.
namespace Syncfusion.Drawing
{
    public readonly struct Color : IEquatable<Color>
    {
        /// <summary>
        /// The channels are internal here, whereas Syncfusion.Drawing.Color exposes A, R, G and B
        /// publicly.
        /// </summary>
        internal byte A { get; }
        internal byte R { get; }
        internal byte G { get; }
        internal byte B { get; }

        Color(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public static Color FromArgb(int alpha, int red, int green, int blue)
        {
            return new Color(Channel(alpha, nameof(alpha)), Channel(red, nameof(red)),
                Channel(green, nameof(green)), Channel(blue, nameof(blue)));
        }

        internal static Color FromRgb(int rgb)
        {
            return new Color(255, (byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb);
        }

        static byte Channel(int value, string name)
        {
            if (value < 0 || value > 255)
                throw new ArgumentOutOfRangeException(name, value, "A colour channel must lie between 0 and 255.");
            return (byte)value;
        }

        public bool Equals(Color other) => A == other.A && R == other.R && G == other.G && B == other.B;

        public override bool Equals(object obj) => obj is Color other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(A, R, G, B);

        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }
}
