namespace Brarovo.Framework.Common.Print.VirtualTape.Fonts
{
    public class Font
    {
        // Characters per line in this font.
        public int Width { get; set; }
    }
}
