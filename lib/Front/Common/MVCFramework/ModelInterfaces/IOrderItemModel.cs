namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// The screens' model of an order item.
    /// </summary>
    public interface IOrderItemModel
    {
        string Name { get; }
    }
}
