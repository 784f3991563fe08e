// Stands in for the maker's meshnet library (BrareVan.LorbeRel.Meshnet): the invitations the meshnet window sends
// to link other users' devices and the ones the user accepts.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrareVan.LorbeRel.Meshnet.Contracts.Invitations
{
    public interface IMeshnetInvitations
    {
        IReadOnlyList<string> Sent { get; }

        IReadOnlyList<string> Accepted { get; }

        Task Invite(string email);

        Task Accept(string email, string token);
    }
}
