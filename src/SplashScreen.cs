using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Image = System.Windows.Controls.Image;

namespace Brarovo.Front.Main
{
    /// <summary>
    /// A borderless window in the middle of the screen that shows a picture while the program starts.
    /// </summary>
    public sealed class SplashScreen
    {
        private Window window;

        public void Open(Bitmap bitmap)
        {
            window = new Window
            {
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                Topmost = true,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Content = new Image { Source = ToBitmapSource(bitmap), Stretch = System.Windows.Media.Stretch.None }
            };
            window.Show();
        }

        public void Close()
        {
            window.Close();
        }

        private static BitmapSource ToBitmapSource(Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
    }
}
