/*
 * Holds the terminal's sign-in token in memory; it can be set at any time.
 */
namespace Brarovo.Front.Common.Api
{
    public class AuthenticationTokenStore : IAuthenticationTokenStore
    {
        public string Token { get; set; }
    }
}
