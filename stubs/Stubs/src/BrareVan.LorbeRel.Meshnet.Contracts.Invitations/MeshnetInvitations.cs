// Stands in for the maker's meshnet library (BrareVan.LorbeRel.Meshnet): plain, it keeps the invitations sent and
// accepted and reaches no network.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Meshnet.Contracts.Invitations
{
    public class MeshnetInvitations : IMeshnetInvitations
    {
        private readonly List<string> _sent = new List<string>();
        private readonly List<string> _accepted = new List<string>();

        public IReadOnlyList<string> Sent => _sent;

        public IReadOnlyList<string> Accepted => _accepted;

        public Task Invite(string email)
        {
            _sent.Add(email);
            return Task.CompletedTask;
        }

        public Task Accept(string email, string token)
        {
            _accepted.Add(email);
            return Task.CompletedTask;
        }
    }
}
