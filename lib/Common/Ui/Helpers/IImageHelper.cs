namespace Brarovo.Common.Ui.Helpers
{
    /// <summary>
    /// The program's image work (product and logo pictures).
    /// </summary>
    public interface IImageHelper : IImageResizer
    {
    }
}
