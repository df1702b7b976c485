/*
 * Common base of column elements, so Columns accepts only these as children.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public abstract class ColumnBase : XElement
    {
        protected ColumnBase(XName name, params object[] content)
            : base(name, content)
        {
        }
    }
}
