// Stand-in for the Liberation help desk client (Liberation.HelpDesk): a help desk server's API.
using System.Threading.Tasks;
using Liberation.HelpDesk.Contracts;

namespace Liberation.HelpDesk
{
    public interface IHelpDesk
    {
        Task<long> CreateTicket(TicketRequest ticket);
    }
}
