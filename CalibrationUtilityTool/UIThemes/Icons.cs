using System.Drawing;

namespace UIThemes
{
    /// <summary>
    /// Icons 16×16. The art is missing: each icon is a blank placeholder.
    /// </summary>
    public static class Icons16Pixel
    {
        public static Bitmap Help => new Bitmap(16, 16);

        public static Bitmap About => new Bitmap(16, 16);

        public static Bitmap Renew => new Bitmap(16, 16);
    }

    /// <summary>
    /// Icons 32×32. The art is missing: each icon is a blank placeholder.
    /// </summary>
    public static class Icons32Pixel
    {
        public static Bitmap Renew => new Bitmap(32, 32);
    }
}
