namespace Brarovo.CashServer.Sync
{
    /// <summary>
    /// Makes the clients through which the terminal talks to the back-office server.
    /// </summary>
    public interface IServiceClientFactory
    {
        IServiceClient CreateClient();
    }
}
