/*
 * The largest layout: font size 20 and button height 72, above the common (16, 56) and small (12,
 * 40) sizes.
 */
namespace Brarovo.Front.Common.Ui.Core.VisualConfig
{
    public sealed class LargeVisualConfiguration : VisualConfiguration
    {
        public override double FontSize
        {
            get { return 20; }
        }

        public override double ButtonHeight
        {
            get { return 72; }
        }
    }
}
