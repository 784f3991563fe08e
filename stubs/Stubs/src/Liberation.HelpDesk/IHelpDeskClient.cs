// Stand-in for the Liberation help desk client (Liberation.HelpDesk): sending tickets.
using System.Threading.Tasks;
using Liberation.HelpDesk.Contracts;

namespace Liberation.HelpDesk
{
    public interface IHelpDeskClient
    {
        Task<long> SendTicket(TicketRequest ticket);
    }
}
