using System;

namespace Brarovo.CashServer.Services.Data
{
    /// <summary>
    /// A section of the restaurant (a hall, a bar, a kitchen) with the printers its documents go to;
    /// a printer that is not set is null.
    /// </summary>
    public interface IRestaurantSection : IEntity
    {
        string Name { get; }

        Guid? BillPrinterId { get; }

        Guid? DishPrinterId { get; }

        Guid? DocumentPrinterId { get; }

        Guid? StickerPrinterId { get; }
    }
}
