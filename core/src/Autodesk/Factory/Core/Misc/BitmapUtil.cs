// The product's own image helpers (missing from the sources), written from its callers.
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Autodesk.Factory.Core.Misc
{
    /// <summary>
    /// Loads images from files and saves them back as PNG files.
    /// </summary>
    public static class BitmapUtil
    {
        public static ImageSource GetImageSourceFromFile(string path)
        {
            var image = new BitmapImage();
            image.BeginInit();
            // OnLoad reads the whole file during EndInit, so the file is not left open and can
            // then be overwritten or deleted.
            image.CacheOption = BitmapCacheOption.OnLoad;
            // The path must be absolute; a relative one throws here.
            image.UriSource = new Uri(path, UriKind.Absolute);
            image.EndInit();
            return image;
        }

        public static void SaveImageSource(ImageSource image, string path)
        {
            var encoder = new PngBitmapEncoder();
            // The image must be a BitmapSource, or the cast throws.
            encoder.Frames.Add(BitmapFrame.Create((BitmapSource)image));
            using (var stream = File.Create(path))
                encoder.Save(stream);
        }
    }
}
