/*
 * Holds the stop-list items to edit; ToList copies the given sequence once, so later changes to
 * the source do not show.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public class StopListEditModel : IStopListEditModel
    {
        public StopListEditModel(IEnumerable<IStopListItemModel> items)
        {
            Items = items.ToList();
        }

        public IReadOnlyList<IStopListItemModel> Items { get; }
    }
}
