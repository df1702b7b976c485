/*
 * Open converts the bitmap, starts the splash thread and returns only after the window is shown,
 * so Close must come after Open, when the window field is already set. Closing the window also
 * ends that thread's dispatcher loop, which lets the thread finish.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Image = System.Windows.Controls.Image;

namespace Brarovo.Front.Main
{
    /// <summary>
    /// A borderless window in the middle of the screen that shows a picture while the program starts.
    /// It runs on a thread of its own with its own dispatcher loop, so it is painted while the UI thread
    /// is busy starting the program.
    /// </summary>
    public sealed class SplashScreen
    {
        private Window window;

        public void Open(Bitmap bitmap)
        {
            // The conversion runs on the caller's thread, and the result is frozen so the splash
            // thread may use it.
            var source = ToBitmapSource(bitmap);
            using (var shown = new ManualResetEventSlim())
            {
                var thread = new Thread(() =>
                {
                    window = new Window
                    {
                        WindowStyle = WindowStyle.None,
                        ResizeMode = ResizeMode.NoResize,
                        ShowInTaskbar = false,
                        Topmost = true,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        Content = new Image { Source = source, Stretch = System.Windows.Media.Stretch.None }
                    };
                    // Shutting the dispatcher down makes Dispatcher.Run return, so the thread
                    // ends.
                    window.Closed += (sender, args) => Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
                    window.Show();
                    shown.Set();
                    Dispatcher.Run();
                }) { Name = "Splash screen", IsBackground = true };
                // WPF windows need a single-threaded apartment.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                shown.Wait();
            }
        }

        public void Close()
        {
            // The window belongs to the splash thread, so closing is marshalled there, and Invoke
            // waits for it.
            window.Dispatcher.Invoke(window.Close);
        }

        private static BitmapSource ToBitmapSource(Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                // Rewinding lets the decoder read the PNG from its start.
                stream.Position = 0;
                var image = new BitmapImage();
                image.BeginInit();
                // OnLoad decodes everything in EndInit, so the stream may be disposed afterwards.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
    }
}
