using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace SNMPDiagWPF
{
    /// <summary>
    /// Pictures of the program as WPF images.
    /// </summary>
    public static class ResourceManager
    {
        /// <summary>
        /// GSM signal level 0 to 4, as Parser.RSSItoASU gives it.
        /// </summary>
        public static BitmapSource[] GSMLVL =
        {
            GetBitmapSource(Properties.Resources.gsmlevel0, Color.White),
            GetBitmapSource(Properties.Resources.gsmlevel1, Color.White),
            GetBitmapSource(Properties.Resources.gsmlevel2, Color.White),
            GetBitmapSource(Properties.Resources.gsmlevel3, Color.White),
            GetBitmapSource(Properties.Resources.gsmlevel4, Color.White),
        };

        /// <summary>
        /// Converts a GDI+ bitmap into a frozen WPF image, with the given colour made transparent.
        /// </summary>
        public static BitmapSource GetBitmapSource(Bitmap bmp, Color color)
        {
            using (var transparent = new Bitmap(bmp))
            using (var stream = new MemoryStream())
            {
                transparent.MakeTransparent(color);
                transparent.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                var frame = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                frame.Freeze();
                return frame;
            }
        }
    }
}
