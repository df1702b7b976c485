/*
 * An empty element that Tape prints as a single blank line.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class Np : XElement
    {
        public const string TagName = "np";

        public Np()
            : base(TagName)
        {
        }
    }
}
