/*
 * A table with one Columns and one Cells child, which Tape lays out as a grid.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class Table : XElement
    {
        public const string TagName = "table";

        public Table(Columns columns, Cells cells)
            : base(TagName, columns, cells)
        {
        }
    }
}
