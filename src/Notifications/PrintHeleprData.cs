namespace Brarovo.Front.Main.Notifications
{
    /// <summary>
    /// What a print failure report tells about the printed document besides the failure.
    /// </summary>
    public sealed class PrintHeleprData
    {
        public int? OrderNumber { get; set; }
    }
}
