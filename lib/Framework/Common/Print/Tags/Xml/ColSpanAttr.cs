using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class ColSpanAttr : XAttribute
    {
        public const string AttrName = "colspan";

        // A span of 0 reaches to the end of the row, as HTML's colspan="0".
        public ColSpanAttr(int span)
            : base(AttrName, span)
        {
        }
    }
}
