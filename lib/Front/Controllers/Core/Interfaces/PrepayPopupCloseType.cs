namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// How a prepay popup was closed.
    /// </summary>
    public enum PrepayPopupCloseType
    {
        Cancel,
        Prepaid
    }
}
