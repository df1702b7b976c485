namespace Brarovo.CashServer.Configs
{
    /// <summary>
    /// Settings for a developer's terminal; they count only in debug mode.
    /// </summary>
    public class CashServerDebugConfig
    {
        /// <summary>
        /// The main window is a normal window with the common layout, not a full-screen one.
        /// </summary>
        public bool WindowMode { get; set; }

        /// <summary>
        /// At start the program asks to attach a debugger.
        /// </summary>
        public bool AttachDebugger { get; set; }
    }
}
