// Stands in for the maker's meshnet library (BrareVan.LorbeRel.Meshnet): plain, it reaches no network. Each invitation
// sent gets its own token (kept by email); an invitation is accepted only with the token it was sent with, and an
// unknown email or token is refused.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Meshnet.Contracts.Invitations
{
    public class MeshnetInvitations : IMeshnetInvitations
    {
        private readonly Dictionary<string, string> _sent = new Dictionary<string, string>();
        private readonly List<string> _accepted = new List<string>();

        public IReadOnlyDictionary<string, string> Sent => _sent;

        public IReadOnlyList<string> Accepted => _accepted;

        public Task<string> Invite(string email)
        {
            var token = Guid.NewGuid().ToString("N");
            _sent[email] = token;
            return Task.FromResult(token);
        }

        public Task<bool> Accept(string email, string token)
        {
            var accepted = email != null && _sent.TryGetValue(email, out var sentToken) && sentToken == token;
            if (accepted)
            {
                _accepted.Add(email);
            }

            return Task.FromResult(accepted);
        }
    }
}
