/*
 * Supplies character widths for tape layout. Monospace counts each character as one unit, so
 * widths equal character counts.
 */
namespace Brarovo.Framework.Common.Print.VirtualTape
{
    public static class CharWidthProviderFactory
    {
        public static readonly ICharWidthProvider Monospace = new MonospaceProvider();

        private class MonospaceProvider : ICharWidthProvider
        {
            public int GetWidth(char c)
            {
                return 1;
            }
        }
    }
}
