/*
 * Keeps one counter per section id in memory, under a lock, so concurrent callers each get a
 * distinct next number.
 */
using System;
using System.Collections.Generic;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services.Print
{
    public class PrinterCounter : IPrinterCounter
    {
        private readonly Dictionary<Guid, int> numbers = new Dictionary<Guid, int>();

        public int GetNextNumber(IRestaurantSection section)
        {
            lock (numbers)
            {
                // An unseen section reads as 0 here, so its first number is 1.
                numbers.TryGetValue(section.Id, out var number);
                numbers[section.Id] = ++number;
                return number;
            }
        }
    }
}
