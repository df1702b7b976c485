namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// The view manager as the program's lower layers reach it: to tell the user something.
    /// </summary>
    public interface IViewManagerBase
    {
        IMessageBox MessageBox { get; }
    }
}
