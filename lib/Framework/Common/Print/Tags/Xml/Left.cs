/*
 * A text block that Tape wraps to the line width, aligned left.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class Left : XElement
    {
        public const string TagName = "left";

        public Left(string text)
            : base(TagName, text)
        {
        }
    }
}
