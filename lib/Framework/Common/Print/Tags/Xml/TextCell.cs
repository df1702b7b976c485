/*
 * A cell whose text Tape wraps within the width of its columns.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class TextCell : XElement
    {
        public const string TagName = "textcell";

        public TextCell(string text)
            : base(TagName, text)
        {
        }
    }
}
