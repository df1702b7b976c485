namespace Brarovo.CashServer.Services.Data.ReportSettings.Interfaces
{
    /// <summary>
    /// What a report's settings dialog chose.
    /// </summary>
    public interface IReportSettings
    {
    }
}
