namespace Brarovo.CashServer.SqlServerCompact
{
    /// <summary>
    /// Moves an entities storage of an older version of the program (an SQL Server Compact
    /// database) out of the way of the current one.
    /// </summary>
    public interface ISqlCeToSQLiteMigrator
    {
        void MigrateIfNeeded();
    }
}
