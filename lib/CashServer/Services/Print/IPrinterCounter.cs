using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services.Print
{
    /// <summary>
    /// Numbers the service cheques that each section's printer prints.
    /// </summary>
    public interface IPrinterCounter
    {
        int GetNextNumber(IRestaurantSection section);
    }
}
