/*
 * Print walks a document's child nodes in order. It collects text nodes as pending inline text and
 * hands each known element to PrintBlock, which turns it into finished lines through Wrap, Align
 * and Fill. Format then returns every line gathered so far, each inside its own line element. Each
 * Print call sets the tag set and the split flag, and the helpers read them; lines keep
 * accumulating across calls. Every width is measured by the width provider, so layout counts its
 * units rather than characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarovo.Framework.Common.Print.Tags;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Framework.Common.Print.VirtualTape.Fonts;

namespace Brarovo.Framework.Common.Print.VirtualTape
{
    // Lays print markup out into lines of text no wider than the font's width. Trailing spaces of
    // every line are trimmed.
    public class Tape
    {
        private const string Hyphen = "-";

        /// <summary>
        /// The line width for all layout, taken from the pack's main font.
        /// </summary>
        private readonly int width;
        private readonly ICharWidthProvider widthProvider;
        /// <summary>
        /// When set, Wrap adds a hyphen where it cuts through a word.
        /// </summary>
        private readonly bool hyphenation;
        /// <summary>
        /// Finished lines, kept across Print calls. Format reads them without clearing them.
        /// </summary>
        private readonly List<string> lines = new List<string>();
        /// <summary>
        /// Replaced by each Print call. Printable filters table children by it.
        /// </summary>
        private TagSet tags;
        /// <summary>
        /// Set on each Print from the document's formatter attribute; it selects word wrapping in
        /// Wrap.
        /// </summary>
        private bool split;
        /// <summary>
        /// Text nodes met since the last element, joined and wrapped together as one paragraph.
        /// </summary>
        private string pending = string.Empty;

        public Tape(FontPack fontPack, ICharWidthProvider widthProvider, bool hyphenation)
        {
            width = fontPack.Main.Width;
            this.widthProvider = widthProvider;
            this.hyphenation = hyphenation;
        }

        public void Print(XElement document, TagSet tagSet)
        {
            tags = tagSet;
            // If the document's own name is not in the set, nothing is printed, not even its text.
            if (!tags.Contains(document.Name.LocalName))
                return;
            // A missing attribute casts to null, and any value other than split leaves this off,
            // so Wrap cuts purely by width.
            split = (string)document.Attribute(FormatterAttr.AttrName) == FormatterAttr.SplitValue;
            foreach (var node in document.Nodes())
            {
                if (node is XText text)
                {
                    // Text nodes join with no separator. In "a<x>b</x>c" with x unknown, the
                    // skipped element drops "b" and "ac" is printed.
                    pending += text.Value;
                    continue;
                }
                if (!(node is XElement element) || !tags.Contains(element.Name.LocalName))
                    continue;
                // Every element ends the inline text before it, so Br has nothing more to do: after
                // inline text it ends the line, elsewhere it adds nothing.
                EndInlineText();
                PrintBlock(element);
            }
            // Flushes any text that follows the last element.
            EndInlineText();
        }

        public XElement Format()
        {
            // The XElement constructor enumerates the lines at once, so the result is a snapshot
            // of lines printed so far.
            return new XElement("tape", lines.Select(line => new XElement("line", line)));
        }

        private void PrintBlock(XElement element)
        {
            // Names with no case here, such as Br, a nested Doc, or table parts found outside a
            // table, print nothing.
            switch (element.Name.LocalName)
            {
                case Left.TagName:
                    // element.Value joins all descendant text, so markup inside a block is
                    // flattened into plain text.
                    Add(Wrap(element.Value, width));
                    break;
                case Center.TagName:
                    Add(Wrap(element.Value, width).Select(line => Align(line, width, AlignAttr.CenterValue)));
                    break;
                case Tags.Xml.Pair.TagName:
                    PrintPair((string)element.Attribute(Tags.Xml.Pair.LeftAttrName), (string)element.Attribute(Tags.Xml.Pair.RightAttrName));
                    break;
                case Line.TagName:
                    // With the monospace provider and a width of 32, this gives 32 hyphens.
                    Add(new[] { Fill(Hyphen, width) });
                    break;
                case Np.TagName:
                    Add(new[] { string.Empty });
                    break;
                case Table.TagName:
                    PrintTable(element);
                    break;
            }
        }

        private void EndInlineText()
        {
            // Returns at once when no text is waiting, so consecutive elements add no blank lines.
            if (pending.Length == 0)
                return;
            Add(Wrap(pending, width));
            pending = string.Empty;
        }

        private void PrintPair(string left, string right)
        {
            // With width 32, left "Total" (5) and right "12.50" (5) leave a gap of 22, so both fit
            // on one line.
            var gap = width - Measure(left) - Measure(right);
            // At least one space must separate the texts. Otherwise the left text is wrapped on
            // its own lines and the right text follows, aligned right.
            if (gap >= widthProvider.GetWidth(' '))
            {
                Add(new[] { left + Spaces(gap) + right });
                return;
            }
            Add(Wrap(left, width));
            Add(Wrap(right, width).Select(line => Align(line, width, AlignAttr.RightValue)));
        }

        private void PrintTable(XElement table)
        {
            // Columns come from every printable columns child, in order. Cells are all printable
            // children of the cells children.
            var columns = Printable(table, Columns.TagName).SelectMany(element => Printable(element, Column.TagName)).ToList();
            var rows = new List<List<PlacedCell>>();
            var row = new List<PlacedCell>();
            var start = 0;
            foreach (var cell in Printable(table, Cells.TagName).SelectMany(Printable))
            {
                // A missing colspan means 1. A span of 0, or one that overflows the row, is cut to
                // the remaining columns: with 3 columns, start 1 and span 5, the span becomes 2.
                var span = (int?)cell.Attribute(ColSpanAttr.AttrName) ?? 1;
                if (span == 0 || span > columns.Count - start)
                    span = columns.Count - start;
                row.Add(new PlacedCell(cell, start, span));
                start += span;
                // A row closes exactly when its spans reach the column count; the next cell starts
                // a new row at column 0.
                if (start == columns.Count)
                {
                    rows.Add(row);
                    row = new List<PlacedCell>();
                    start = 0;
                }
            }
            // A last row that does not fill every column is still printed, and its line is simply
            // shorter.
            if (row.Count > 0)
                rows.Add(row);

            // Widths are computed from the cells of all rows, so columns line up across the whole
            // table.
            var widths = ColumnWidths(columns, rows.SelectMany(cells => cells).ToList());
            foreach (var cells in rows)
            {
                var parts = cells.Select(placed =>
                {
                    // A spanning cell also takes the separators it covers: columns of widths 10
                    // and 8 give 10 + 8 + 1 = 19.
                    var cellWidth = widths.Skip(placed.Start).Take(placed.Span).Sum() + placed.Span - 1;
                    // Alignment comes from the cell's first column; with no align attribute, text
                    // goes left.
                    var align = (string)columns[placed.Start].Attribute(AlignAttr.AttrName) ?? AlignAttr.LeftValue;
                    var text = placed.Cell.Name.LocalName == LineCell.TagName
                        ? new List<string> { Fill(placed.Cell.Value, cellWidth) }
                        : Wrap(placed.Cell.Value, cellWidth);
                    return (Width: cellWidth, Lines: text.Select(line => Align(line, cellWidth, align)).ToList());
                }).ToList();
                // A cell whose text wraps makes the row taller; the other cells are blank below.
                var height = parts.Max(part => part.Lines.Count);
                // Each output line joins one line from every cell with single spaces. Cells with
                // no more lines give blanks of their width, so later columns stay in place.
                Add(Enumerable.Range(0, height).Select(index => string.Join(" ",
                    parts.Select(part => index < part.Lines.Count ? part.Lines[index] : Spaces(part.Width)))));
            }
        }

        // Auto-width columns are as wide as their widest single-column cell (leaving one character
        // to each other column); the other columns share what is left equally, the first ones
        // taking the remainder. One space separates columns.
        private int[] ColumnWidths(List<XElement> columns, List<PlacedCell> cells)
        {
            var widths = new int[columns.Count];
            var isAuto = columns.Select(column => column.Attribute(AutoWidthAttr.AttrName) != null).ToArray();
            var shared = isAuto.Count(auto => !auto);
            // Width 32 with 3 columns leaves 30 after the two separators.
            var rest = width - (columns.Count - 1);
            for (var i = 0; i < columns.Count; i++)
            {
                if (!isAuto[i])
                    continue;
                var widest = cells.Where(placed => placed.Start == i && placed.Span == 1)
                    .Select(placed => Measure(placed.Cell.Value)).DefaultIfEmpty(0).Max();
                // An auto column leaves one unit per shared column: with 30 left and 2 shared
                // columns, it takes at most 28.
                widths[i] = Math.Min(widest, Math.Max(0, rest - shared));
                rest -= widths[i];
            }
            for (int i = 0, sharing = 0; i < columns.Count; i++)
            {
                if (!isAuto[i])
                    widths[i] = rest / shared + (sharing++ < rest % shared ? 1 : 0);
            }
            return widths;
        }

        // Breaks text into lines of at most lineWidth: with the Split formatter at the last space
        // that fits, otherwise (and for a word longer than the line) right where the line is full.
        private List<string> Wrap(string text, int lineWidth)
        {
            var result = new List<string>();
            var rest = text;
            // A lineWidth of 0 or less, or text that already fits, comes back as a single line.
            while (lineWidth > 0 && Measure(rest) > lineWidth)
            {
                var fit = Fit(rest, lineWidth);
                // LastIndexOf searches backward from index fit, so a space right after the fitting
                // part also counts: "ab cd" at width 2 breaks at index 2.
                var space = split ? rest.LastIndexOf(' ', fit) : -1;
                // A space at index 0 is not used, since it would give an empty line; the text is
                // cut by width instead.
                if (space > 0)
                {
                    result.Add(rest.Substring(0, space));
                    // Spaces at the break are dropped, so the next line does not start with them.
                    rest = rest.Substring(space + 1).TrimStart(' ');
                    continue;
                }
                // A word broken across lines takes a hyphen when there is room for it.
                var hyphenated = hyphenation && rest[fit - 1] != ' ' && rest[fit] != ' '
                    ? Fit(rest, lineWidth - Measure(Hyphen))
                    : 0;
                // If nothing fits beside the hyphen, or the shorter piece would end in a space,
                // the plain cut below is used instead.
                if (hyphenated > 0 && rest[hyphenated - 1] != ' ')
                {
                    result.Add(rest.Substring(0, hyphenated) + Hyphen);
                    rest = rest.Substring(hyphenated);
                    continue;
                }
                result.Add(rest.Substring(0, fit));
                rest = rest.Substring(fit);
            }
            result.Add(rest);
            return result;
        }

        private string Align(string text, int lineWidth, string align)
        {
            var pad = lineWidth - Measure(text);
            switch (align)
            {
                case AlignAttr.RightValue:
                    return Spaces(pad) + text;
                case AlignAttr.CenterValue:
                    // The odd space goes on the right: a pad of 5 gives 2 spaces before and 3
                    // after.
                    return Spaces(pad / 2) + text + Spaces(pad - pad / 2);
                default:
                    return text + Spaces(pad);
            }
        }

        private string Fill(string fill, int lineWidth)
        {
            // lineWidth copies hold at least lineWidth characters when fill is non-empty. Fit then
            // cuts: "=-" over 5 gives "=-=-=", and an empty fill gives an empty line.
            var repeated = string.Concat(Enumerable.Repeat(fill, lineWidth));
            return repeated.Substring(0, Fit(repeated, lineWidth));
        }

        private string Spaces(int spaceWidth)
        {
            // Counts in width units, so if a space is two units wide, a width of 5 gives 2 spaces.
            return new string(' ', spaceWidth / widthProvider.GetWidth(' '));
        }

        private int Measure(string text)
        {
            return text.Sum(widthProvider.GetWidth);
        }

        // How many leading characters of text fit into lineWidth.
        private int Fit(string text, int lineWidth)
        {
            var count = 0;
            // Stops at the first character that would overflow, even if narrower ones follow it.
            for (var used = 0; count < text.Length && used + widthProvider.GetWidth(text[count]) <= lineWidth; count++)
                used += widthProvider.GetWidth(text[count]);
            return count;
        }

        private IEnumerable<XElement> Printable(XElement parent)
        {
            // Elements whose names are outside the current tag set are dropped, together with
            // everything inside them.
            return parent.Elements().Where(element => tags.Contains(element.Name.LocalName));
        }

        private IEnumerable<XElement> Printable(XElement parent, string tag)
        {
            return Printable(parent).Where(element => element.Name.LocalName == tag);
        }

        private void Add(IEnumerable<string> text)
        {
            lines.AddRange(text.Select(line => line.TrimEnd(' ')));
        }

        /// <summary>
        /// A cell with the first column it occupies and the number of columns it covers.
        /// </summary>
        private struct PlacedCell
        {
            public PlacedCell(XElement cell, int start, int span)
            {
                Cell = cell;
                Start = start;
                Span = span;
            }

            public XElement Cell { get; }

            public int Start { get; }

            public int Span { get; }
        }
    }
}
