namespace Brarovo.Data
{
    /// <summary>
    /// The reports, each named by its string id.
    /// </summary>
    public sealed class ReportSource
    {
        public static readonly ReportSource EMPLOYEES_ATTENDANCES_REPORT = new ReportSource("EMPLOYEES_ATTENDANCES_REPORT");

        public static readonly ReportSource CASH_DRAWERS_REPORT = new ReportSource("CASH_DRAWERS_REPORT");

        private ReportSource(string value)
        {
            _Value = value;
        }

        public string _Value { get; }
    }
}
