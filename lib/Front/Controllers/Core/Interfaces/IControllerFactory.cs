namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// Makes the controllers of the program's popups and screens.
    /// </summary>
    public interface IControllerFactory
    {
    }
}
