namespace Brarovo.Front.Common.Ui.Core.VisualConfig
{
    /// <summary>
    /// The sizes the main window's layout takes for the screen it runs on.
    /// </summary>
    public abstract class VisualConfiguration
    {
        public static VisualConfiguration Instance { get; set; }

        public abstract double FontSize { get; }

        public abstract double ButtonHeight { get; }
    }
}
