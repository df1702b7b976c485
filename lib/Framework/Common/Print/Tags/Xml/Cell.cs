/*
 * A table cell whose text content Tape wraps to its cell width.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class Cell : XElement
    {
        public const string TagName = "cell";

        public Cell(params object[] content)
            : base(TagName, content)
        {
        }
    }
}
