/*
 * The root of a print document; Tape prints its text and child elements in order.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class Doc : XElement
    {
        public const string TagName = "doc";

        public Doc(params object[] content)
            : base(TagName, content)
        {
        }
    }
}
