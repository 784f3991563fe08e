// Stands in for the maker's meshnet library (BrareVan.LorbeRel.Meshnet): the invitations the meshnet window sends
// to link other users' devices and the ones the user accepts.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Meshnet.Contracts.Invitations
{
    public interface IMeshnetInvitations
    {
        IReadOnlyDictionary<string, string> Sent { get; }

        IReadOnlyList<string> Accepted { get; }

        Task<string> Invite(string email);

        Task<bool> Accept(string email, string token);
    }
}
