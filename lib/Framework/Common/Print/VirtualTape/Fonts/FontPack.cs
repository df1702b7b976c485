namespace Brarovo.Framework.Common.Print.VirtualTape.Fonts
{
    public class FontPack
    {
        // The tape lays everything out in the first font: no tag picks another one, so only the
        // first is kept.
        public FontPack(Font main, Font second, Font third)
        {
            Main = main;
        }

        public Font Main { get; }
    }
}
