using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class AlignAttr : XAttribute
    {
        public const string AttrName = "align";
        public const string LeftValue = "left";
        public const string RightValue = "right";
        public const string CenterValue = "center";

        private AlignAttr(string value)
            : base(AttrName, value)
        {
        }

        // A new instance each time: an attribute can belong to one element only.
        public static AlignAttr Left => new AlignAttr(LeftValue);

        public static AlignAttr Right => new AlignAttr(RightValue);

        public static AlignAttr Center => new AlignAttr(CenterValue);
    }
}
