/*
 * Holds a table's cells in row order; rows are filled column by column.
 */
using System.Xml.Linq;

namespace Brarovo.Framework.Common.Print.Tags.Xml
{
    public class Cells : XElement
    {
        public const string TagName = "cells";

        public Cells(params object[] content)
            : base(TagName, content)
        {
        }
    }
}
