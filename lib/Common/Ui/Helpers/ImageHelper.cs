/*
 * Decodes only the first frame, using OnLoad caching so the pixels are read before the input
 * stream is disposed. It then scales that frame by one factor on both axes and encodes the result
 * as PNG. A smaller image is still re-encoded, at scale 1.
 */
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Brarovo.Common.Ui.Helpers
{
    public class ImageHelper : IImageHelper
    {
        public byte[] Resize(byte[] image, int maxWidth, int maxHeight)
        {
            using (var input = new MemoryStream(image))
            {
                var frame = BitmapDecoder.Create(input, BitmapCreateOptions.None, BitmapCacheOption.OnLoad).Frames[0];
                // Capped at 1 so images are never enlarged: 800x600 into 400x400 gives min(0.5,
                // 0.667) = 0.5, so the result is 400x300.
                var scale = Math.Min(1, Math.Min((double)maxWidth / frame.PixelWidth, (double)maxHeight / frame.PixelHeight));
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(new TransformedBitmap(frame, new ScaleTransform(scale, scale))));
                using (var output = new MemoryStream())
                {
                    encoder.Save(output);
                    return output.ToArray();
                }
            }
        }
    }
}
