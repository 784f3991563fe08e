// Stands in for the maker's sign-in library (BrareVan.LorbeRel.Security.Contracts.Authentication): the exchange of a
// login link's token for a session. No sign-in service exists here, so a token counts as exchanged when it is set and
// not used before (an exchange token is good once); the user it signs in has no e-mail, purchase or VPN credentials.
using System.Collections.Generic;
using System.Threading.Tasks;
using BrareVan.LorbeRel.Security.Contracts.Models.Users;

namespace BrareVan.LorbeRel.Security.Contracts.Authentication
{
    public class ExchangeTokenSignIn : IRequireExchangeToken, IAuthentificationResolver
    {
        private readonly CurrentUser _currentUser;
        private readonly HashSet<string> _used = new HashSet<string>();
        private string _token;

        public ExchangeTokenSignIn(CurrentUser currentUser)
        {
            _currentUser = currentUser;
        }

        public void SetExchangeToken(string exchangeToken) => _token = exchangeToken;

        public Task<AuthenticationResult> ResolveAuthentication()
        {
            lock (_used)
            {
                var accepted = !string.IsNullOrEmpty(_token) && _used.Add(_token);
                _token = null;
                if (accepted)
                {
                    _currentUser.User = new User(null, true);
                }

                return Task.FromResult(new AuthenticationResult(accepted));
            }
        }
    }
}
