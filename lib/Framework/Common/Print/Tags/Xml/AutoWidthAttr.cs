/*
 * Marks a column that Tape sizes to its widest single-column cell.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class AutoWidthAttr : XAttribute
    {
        public const string AttrName = "autowidth";

        public AutoWidthAttr()
            : base(AttrName, true)
        {
        }
    }
}
