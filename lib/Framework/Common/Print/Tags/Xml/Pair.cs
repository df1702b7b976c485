/*
 * Two texts on one line, the left text at the start and the right text at the end. Tape splits
 * them onto separate lines when no space fits between them.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class Pair : XElement
    {
        public const string TagName = "pair";
        public const string LeftAttrName = "left";
        public const string RightAttrName = "right";

        public Pair(string left, string right)
            : base(TagName, new XAttribute(LeftAttrName, left), new XAttribute(RightAttrName, right))
        {
        }
    }
}
