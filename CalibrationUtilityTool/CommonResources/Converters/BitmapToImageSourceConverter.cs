/*
 * Convert re-encodes the bitmap as PNG in memory and decodes it into a frozen BitmapImage.
 * ConvertBack is not supported, so bindings must be one-way.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace CalibrationUtilityTool.CommonResources.Converters
{
    /// <summary>
    /// Converts a System.Drawing bitmap into a WPF image source
    /// </summary>
    public class BitmapToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-Bitmap value gives null, which leaves the target without an image.
            if (!(value is Bitmap bitmap))
                return null;

            var image = new BitmapImage();
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                image.BeginInit();
                // OnLoad decodes the whole stream at EndInit, so disposing the MemoryStream
                // afterwards leaves the image intact.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
            }
            // Freezing makes the image read-only and usable from other threads.
            image.Freeze();
            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
