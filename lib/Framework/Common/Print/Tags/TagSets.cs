/*
 * Holds all fourteen element names of the print markup, so a tape given this set skips none of
 * them.
 */
using Brarovo.Framework.Common.Print.Tags.Xml;

namespace Brarovo.Framework.Common.Print.Tags
{
    public static class TagSets
    {
        public static readonly TagSet Full = new TagSet(
            Doc.TagName, Left.TagName, Center.TagName, Np.TagName, Br.TagName, Line.TagName, Xml.Pair.TagName,
            Table.TagName, Columns.TagName, Column.TagName, Cells.TagName, Cell.TagName, TextCell.TagName, LineCell.TagName);
    }
}
