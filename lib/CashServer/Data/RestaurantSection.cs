/*
 * A named section with four optional printer ids. PrintManager picks one of them for each document
 * kind, and a null id means the section has no such printer.
 */
using System;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    public class RestaurantSection : IRestaurantSection
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        public Guid? BillPrinterId { get; set; }

        public Guid? DishPrinterId { get; set; }

        public Guid? DocumentPrinterId { get; set; }

        public Guid? StickerPrinterId { get; set; }
    }
}
