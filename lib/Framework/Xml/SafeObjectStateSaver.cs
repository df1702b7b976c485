using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using log4net.Core;

namespace Brarovo.Framework.Xml
{
    public enum LoadState
    {
        Success,
        DefaultLoaded,
        BackupLoaded,
        OriginalAndBackupProbablyCorrupted
    }

    /// <summary>
    /// The backup of a file is the file of the same path with ".bak" appended.
    /// </summary>
    public static class SafeObjectStateSaver
    {
        /// <summary>
        /// Reads the original, and when it is missing or broken, the backup. Neither file gives a new
        /// T; a broken file with no readable backup gives null. Each missing or broken file is one
        /// event of the log.
        /// </summary>
        public static (LoadState loadState, IReadOnlyCollection<LoggingEvent> log) TryLoadFromFileSafeWithLogEvents<T>(string path, out T state)
            where T : class, new()
        {
            var log = new List<LoggingEvent>();
            if (TryLoad(path, log, out state, out var originalExists))
            {
                return (LoadState.Success, log);
            }
            if (TryLoad(BackupPath(path), log, out state, out var backupExists))
            {
                return (LoadState.BackupLoaded, log);
            }
            if (!originalExists && !backupExists)
            {
                state = new T();
                return (LoadState.DefaultLoaded, log);
            }
            return (LoadState.OriginalAndBackupProbablyCorrupted, log);
        }

        /// <summary>
        /// The file written last time becomes the backup, so a write that breaks the file leaves the
        /// one before it to load.
        /// </summary>
        public static void SaveToFileSafe<T>(string path, T state)
        {
            if (File.Exists(path))
                File.Copy(path, BackupPath(path), true);
            using (var stream = File.Create(path))
                new XmlSerializer(typeof(T)).Serialize(stream, state);
        }

        public static void DeleteOriginalAndBackupFiles(string path)
        {
            File.Delete(path);
            File.Delete(BackupPath(path));
        }

        private static string BackupPath(string path)
        {
            return path + ".bak";
        }

        private static bool TryLoad<T>(string path, List<LoggingEvent> log, out T state, out bool exists)
            where T : class
        {
            state = null;
            exists = File.Exists(path);
            if (!exists)
            {
                log.Add(CreateEvent(Level.Warn, $"File {path} not found.", null));
                return false;
            }
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    state = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Add(CreateEvent(Level.Error, $"File {path} cannot be read: {ex}", ex));
                return false;
            }
        }

        private static LoggingEvent CreateEvent(Level level, string message, Exception exception)
        {
            return new LoggingEvent(typeof(SafeObjectStateSaver), null, typeof(SafeObjectStateSaver).FullName, level, message, exception);
        }
    }
}
