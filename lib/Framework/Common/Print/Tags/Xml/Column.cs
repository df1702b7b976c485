/*
 * A table column; its align and autowidth attributes shape its cells.
 */
namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class Column : ColumnBase
    {
        public const string TagName = "column";

        public Column(params object[] attrs)
            : base(TagName, attrs)
        {
        }
    }
}
