/*
 * An empty line-break element; Tape ends pending inline text here.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class Br : XElement
    {
        public const string TagName = "br";

        public Br()
            : base(TagName)
        {
        }
    }
}
