// Stand-in for the Stimulsoft report renderer (a renderer, not rebuilt here). A report made from a
// custom template is kept as a <StiReport> element: its template text and the named values of its
// data. Rendering puts each value in place of its {Name} in the template and makes every template
// line a line of print markup; the layout engines of the real renderer are not reproduced.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarovo.Framework.Common.Print.Tags.Xml;

namespace Brarovo.CashServer.Agent.Print
{
    public static class StiReportRenderer
    {
        public const string TagName = "StiReport";

        public static XElement CreateReport(string template, IEnumerable<KeyValuePair<string, string>> data)
        {
            return new XElement(TagName,
                new XElement("Template", template),
                data.Select(field => new XElement("Field", new XAttribute("Name", field.Key), field.Value)));
        }

        public static XElement Render(XElement report)
        {
            var text = (string)report.Element("Template");
            foreach (var field in report.Elements("Field"))
                text = text.Replace("{" + (string)field.Attribute("Name") + "}", field.Value);
            return new Doc(text.Replace("\r\n", "\n").Split('\n').Select(line => new Left(line)));
        }
    }
}
