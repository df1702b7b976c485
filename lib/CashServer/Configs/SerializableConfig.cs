using System.Globalization;
using System.Xml.Serialization;

namespace Brarovo.CashServer.Configs
{
    /// <summary>
    /// The terminal's settings, kept as XML in HomePathHelper.ConfigFile.
    /// </summary>
    public class SerializableConfig
    {
        [XmlIgnore]
        public CultureInfo LocalizationCultureInfo { get; set; } = CultureInfo.GetCultureInfo("ru-RU");

        // XmlSerializer cannot make a CultureInfo, so the XML holds the culture's name.
        [XmlElement("LocalizationCulture")]
        public string LocalizationCultureName
        {
            get => LocalizationCultureInfo.Name;
            set => LocalizationCultureInfo = CultureInfo.GetCultureInfo(value);
        }

        /// <summary>
        /// In MB.
        /// </summary>
        public long MinimumFreeDiskSpaceError { get; set; } = 100;

        public bool EnableExperimentalInternalApi { get; set; }

        public bool EnableExperimentalExternalApi { get; set; }
    }
}
