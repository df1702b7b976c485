/*
 * The smallest layout: font size 12 and button height 40, below the common (16, 56) and large (20,
 * 72) sizes.
 */
namespace Brarovo.Front.Common.Ui.Core.VisualConfig
{
    public sealed class SmallVisualConfiguration : VisualConfiguration
    {
        public override double FontSize
        {
            get { return 12; }
        }

        public override double ButtonHeight
        {
            get { return 40; }
        }
    }
}
