using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class LineCell : XElement
    {
        public const string TagName = "linecell";

        // The fill is the cell's text; the tape repeats it across the cell's width.
        public LineCell(string fill)
            : base(TagName, fill)
        {
        }
    }
}
