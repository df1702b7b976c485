using System.Globalization;

namespace Brarovo.Framework
{
    /// <summary>
    /// A language the program's texts are shown in.
    /// </summary>
    public sealed class BrarovoLocale
    {
        public BrarovoLocale(CultureInfo culture)
        {
            Culture = culture;
        }

        public CultureInfo Culture { get; }

        public string Name
        {
            get { return Culture.NativeName; }
        }
    }
}
