namespace Brarovo.CashServer.Services.Data.Reports
{
    /// <summary>
    /// The groups reports are listed in.
    /// </summary>
    public static class ReportCategories
    {
        public const string CashRegister = "CashRegister";

        public const string Special = "Special";
    }
}
