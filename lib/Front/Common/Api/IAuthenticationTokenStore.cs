namespace Brarovo.Front.Common.Api
{
    /// <summary>
    /// The token the terminal signs in to the back-office server with; null until it has one.
    /// </summary>
    public interface IAuthenticationTokenStore
    {
        string Token { get; set; }
    }
}
