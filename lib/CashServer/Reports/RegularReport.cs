namespace Brarovo.CashServer.Reports
{
    /// <summary>
    /// A report laid out from its own markup, not from a Stimulsoft template.
    /// </summary>
    public abstract class RegularReport : Report
    {
    }
}
