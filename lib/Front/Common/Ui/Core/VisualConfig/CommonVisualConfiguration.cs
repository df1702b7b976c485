/*
 * The middle layout: font size 16 and button height 56, between the small (12, 40) and large (20,
 * 72) sizes.
 */
namespace Brarovo.Front.Common.Ui.Core.VisualConfig
{
    public sealed class CommonVisualConfiguration : VisualConfiguration
    {
        public override double FontSize
        {
            get { return 16; }
        }

        public override double ButtonHeight
        {
            get { return 56; }
        }
    }
}
