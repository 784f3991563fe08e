// Stands in for Liberation.HelpDesk.IHelpDeskClient (the maker's help desk library).
using System.Threading.Tasks;
using Liberation.HelpDesk.Contracts;

namespace Liberation.HelpDesk
{
    public interface IHelpDeskClient
    {
        /// <summary>Sends the ticket with its attachments and returns the ticket number.</summary>
        Task<int> SendTicket(TicketRequest ticket);
    }
}
