namespace Brarovo.CashServer.Services.Data.Reports
{
    /// <summary>
    /// What must be there before a report can be made.
    /// </summary>
    public enum ReportRequirements
    {
        None
    }
}
