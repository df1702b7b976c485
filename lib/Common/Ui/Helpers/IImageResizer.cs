namespace Brarovo.Common.Ui.Helpers
{
    public interface IImageResizer
    {
        /// <summary>
        /// The image scaled down, keeping its proportions, to fit the size, as PNG; a smaller image
        /// is kept as it is.
        /// </summary>
        byte[] Resize(byte[] image, int maxWidth, int maxHeight);
    }
}
