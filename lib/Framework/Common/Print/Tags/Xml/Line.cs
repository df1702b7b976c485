/*
 * An empty element that Tape prints as a full-width row of hyphens.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class Line : XElement
    {
        public const string TagName = "line";

        public Line()
            : base(TagName)
        {
        }
    }
}
