using System.Collections.Generic;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// The stop list: the products whose sale is limited, with what remains of each.
    /// </summary>
    public interface IStopListEditModel
    {
        IReadOnlyList<IStopListItemModel> Items { get; }
    }
}
