/*
 * Exercises the loader's fallback chain for a serialized config: the file itself, then its ".bak"
 * copy, then defaults. Each case writes a valid, truncated or absent original and backup into a
 * fresh temp folder, loads them, and checks the returned state, the loaded culture and the number
 * of log events.
 */
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using Brarovo.CashServer.Configs;
using Brarovo.Framework.Xml;
using Xunit;

namespace velvoBex.Net.Tests
{
    public class ConfigLoadTests
    {
        /// <summary>
        /// Row two: the broken original gives one event and the good backup supplies en-US. Row
        /// three: with no files, two events and a default config in ru-RU. Row four: both broken
        /// yields no config.
        /// </summary>
        [Theory]
        [InlineData("good", null, LoadState.Success, "en-US", 0)]
        [InlineData("broken", "good", LoadState.BackupLoaded, "en-US", 1)]
        [InlineData(null, null, LoadState.DefaultLoaded, "ru-RU", 2)]
        [InlineData("broken", "broken", LoadState.OriginalAndBackupProbablyCorrupted, null, 2)]
        public void LoadFallsBackFromOriginalToBackupToDefaults(string original, string backup, LoadState expected, string culture, int problems)
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            try
            {
                var path = Path.Combine(folder, "Config.xml");
                Write(path, original);
                Write(path + ".bak", backup);

                var (state, log) = SafeObjectStateSaver.TryLoadFromFileSafeWithLogEvents(path, out SerializableConfig config);

                Assert.Equal(expected, state);
                // The null-conditional makes the culture null when no config comes back, as in the
                // both-broken row.
                Assert.Equal(culture, config?.LocalizationCultureInfo.Name);
                Assert.Equal(problems, log.Count);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// "broken" writes truncated XML that cannot deserialize, "good" serializes a config set to
        /// en-US, and null writes nothing, leaving the file missing.
        /// </summary>
        private static void Write(string path, string content)
        {
            if (content == "broken")
            {
                File.WriteAllText(path, "<SerializableConfig><Min");
            }
            else if (content == "good")
            {
                using var stream = File.Create(path);
                new XmlSerializer(typeof(SerializableConfig)).Serialize(stream,
                    new SerializableConfig { LocalizationCultureInfo = CultureInfo.GetCultureInfo("en-US") });
            }
        }
    }
}
