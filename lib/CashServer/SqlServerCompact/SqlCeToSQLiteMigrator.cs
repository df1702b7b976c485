using System.IO;
using log4net;
using Brarovo.CashServer.Services.Helpers;
using Brarovo.Framework.Common;

namespace Brarovo.CashServer.SqlServerCompact
{
    public class SqlCeToSQLiteMigrator : ISqlCeToSQLiteMigrator
    {
        private const string LegacyStorageFile = "Entities.sdf";

        /// <summary>
        /// The old database's engine is not part of this program, so its data cannot be read: the file
        /// is set aside and the terminal takes its entities anew, as after a synchronization reset.
        /// </summary>
        public void MigrateIfNeeded()
        {
            var legacyStorage = Path.Combine(HomePathHelper.HomePath, LegacyStorageFile);
            if (!File.Exists(legacyStorage))
                return;
            File.Move(legacyStorage, legacyStorage + ".old", true);
            LogFactory.Instance.GetLogger(typeof(SqlCeToSQLiteMigrator)).Warn("The SQL Server Compact entities storage is set aside as " + LegacyStorageFile + ".old.");
        }
    }
}
