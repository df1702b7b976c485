/*
 * A text block that Tape wraps to the line width and centres line by line.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class Center : XElement
    {
        public const string TagName = "center";

        public Center(string text)
            : base(TagName, text)
        {
        }
    }
}
