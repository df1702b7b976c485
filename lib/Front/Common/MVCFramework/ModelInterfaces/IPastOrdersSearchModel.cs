namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// The search of a closed order by its number.
    /// </summary>
    public interface IPastOrdersSearchModel
    {
        IInputModel InputModel { get; }
    }
}
