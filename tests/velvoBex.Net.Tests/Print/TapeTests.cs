/*
 * Prints small XML documents on a Tape with a monospace font of a given character width and
 * compares the formatted lines, covering block alignment, tables with spans and auto widths,
 * cutting or splitting long text with optional hyphens, and dropping tags outside the tag set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarovo.Framework.Common.Print.Tags;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Framework.Common.Print.VirtualTape;
using Brarovo.Framework.Common.Print.VirtualTape.Fonts;
using Xunit;

namespace velvoBex.Net.Tests
{
    public class TapeTests
    {
        /// <summary>
        /// Uses one font for all three slots of the pack, prints with the full tag set unless
        /// another is given, and returns each formatted line's text.
        /// </summary>
        private static string[] Print(int width, XElement document, bool hyphenation = false, TagSet tagSet = null)
        {
            var font = new Font { Width = width };
            var tape = new Tape(new FontPack(font, font, font), CharWidthProviderFactory.Monospace, hyphenation);
            tape.Print(document, tagSet ?? TagSets.Full);
            return tape.Format().Elements().Select(line => line.Value).ToArray();
        }

        /// <summary>
        /// Each case pairs a document with its lines at width 10: centring "abc" puts (10 - 3) / 2
        /// = 3 spaces before it, and a pair whose two parts plus a space would need 11 puts the
        /// right part on its own line, right-aligned.
        /// </summary>
        public static IEnumerable<object[]> Blocks => new[]
        {
            new object[] { new Doc(new Left("abc"), new Center("abc")), new[] { "abc", "   abc" } },
            new object[] { new Doc(new Pair("ab", "cd")), new[] { "ab      cd" } },
            new object[] { new Doc(new Pair("abcdef", "ghij")), new[] { "abcdef", "      ghij" } },
            new object[] { new Doc(new Line(), new Np()), new[] { "----------", "" } },
            new object[] { new Doc("ab", new Br(), "cd", new Left("e"), new Br(), new Left("f")), new[] { "ab", "cd", "e", "f" } },
        };

        [Theory]
        [MemberData(nameof(Blocks))]
        public void BlocksAreLaidOutAcrossTheWidth(XElement document, string[] expected)
        {
            Assert.Equal(expected, Print(10, document));
        }

        [Fact]
        public void TableAlignsColumnsGivesAutoWidthItsWidestCellAndWrapsLongCells()
        {
            // At width 20 the auto-width column takes its widest cell, "12:30", 5 wide; with one
            // space between, the left column gets 14, so "A very long name" breaks after 14
            // characters and "me" goes on the next line.
            var document = new Doc(new Table(
                new Columns(new Column(AlignAttr.Left), new Column(AlignAttr.Right, new AutoWidthAttr())),
                new Cells(new Cell("Name"), new Cell("12:30"), new TextCell("A very long name"), new TextCell("9:00"))));

            Assert.Equal(new[] { "Name           12:30", "A very long na  9:00", "me" }, Print(20, document));
        }

        [Fact]
        public void CellsSpanColumnsAndSpanZeroReachesTheEndOfTheRow()
        {
            // The expected lines fit three columns of 3 with one space between (3 + 1 + 3 + 1 + 3
            // = 11): "abcdefg" fills the first two exactly, and span 0 runs from its column to the
            // row's end.
            var document = new Doc(new Table(
                new Columns(new ColumnBase[] { new Column(AlignAttr.Left), new Column(AlignAttr.Left), new Column(AlignAttr.Right) }),
                new Cells(new object[]
                {
                    new Cell(new ColSpanAttr(2), "abcdefg"), new Cell("x"),
                    new Cell("a"), new Cell(new ColSpanAttr(0), "rest"),
                    new Cell(new ColSpanAttr(0), new Np()),
                    new LineCell("-"), new TextCell("sig"),
                })));

            Assert.Equal(new[] { "abcdefg   x", "a   rest", "", "--- sig" }, Print(11, document));
        }

        [Theory]
        [InlineData(false, false, "abc defghij", "abc de|fghij")]
        [InlineData(false, true, "abc defghij", "abc d-|efghij")]
        [InlineData(true, false, "abc defghijkl", "abc|defghi|jkl")]
        [InlineData(true, true, "abc defghijkl", "abc|defgh-|ijkl")]
        public void LongTextIsCutOrSplitAtSpacesWithOptionalHyphens(bool split, bool hyphenation, string text, string expected)
        {
            // At width 6, without Split the text is cut at the width; with it, lines break at the
            // space, and hyphenation moves one more letter down after a hyphen.
            var document = split ? new Doc(FormatterAttr.Split, new Left(text)) : new Doc(new Left(text));

            Assert.Equal(expected.Split('|'), Print(6, document, hyphenation));
        }

        [Fact]
        public void TagsOutsideTheTagSetAreNotPrintedAndTagsAreKnownByName()
        {
            // Elements that already have a parent are copied as plain XElements when added again.
            var document = new Doc(new Doc(new Left("a"), new Center("b"), new Line()).Elements());

            Assert.Equal(new[] { "a" }, Print(10, document, tagSet: new TagSet(Doc.TagName, Left.TagName)));
        }
    }
}
