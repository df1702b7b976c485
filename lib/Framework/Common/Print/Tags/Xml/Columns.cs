/*
 * Holds the table's column definitions; their count decides how many cells fill each row.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class Columns : XElement
    {
        public const string TagName = "columns";

        public Columns(params ColumnBase[] columns)
            : base(TagName, columns)
        {
        }
    }
}
