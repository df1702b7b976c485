using Brarovo.Front.Views.Cheques.Reports;

namespace Brarovo.CashServer.Configs
{
    /// <summary>
    /// A custom Stimulsoft template: the report it makes, and its text with {Field} names.
    /// </summary>
    public class StiReportTemplate
    {
        public StiReportType Type { get; set; }

        public string Template { get; set; }
    }
}
