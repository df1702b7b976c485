namespace Brarovo.Common.Interfaces
{
    /// <summary>
    /// The print service as the program's lower layers know it; they call nothing on it yet.
    /// </summary>
    public interface IPrintManagerBase
    {
    }
}
