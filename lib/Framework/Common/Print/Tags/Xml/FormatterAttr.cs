using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class FormatterAttr : XAttribute
    {
        public const string AttrName = "formatter";
        public const string SplitValue = "split";

        private FormatterAttr(string value)
            : base(AttrName, value)
        {
        }

        // On a Doc: long text wraps at spaces instead of being cut into width-sized pieces.
        public static FormatterAttr Split => new FormatterAttr(SplitValue);
    }
}
