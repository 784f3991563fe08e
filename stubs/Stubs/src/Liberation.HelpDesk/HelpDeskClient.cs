// Stand-in for the Liberation help desk client (Liberation.HelpDesk.HelpDeskClient): checks a ticket and
// hands it to the help desk API.
using System;
using System.Threading.Tasks;
using Liberation.HelpDesk.Contracts;

namespace Liberation.HelpDesk
{
    public class HelpDeskClient : IHelpDeskClient
    {
        private readonly IHelpDesk _helpDesk;

        public HelpDeskClient(IHelpDesk helpDesk)
        {
            _helpDesk = helpDesk;
        }

        public Task<long> SendTicket(TicketRequest ticket)
        {
            if (string.IsNullOrWhiteSpace(ticket.Email) || string.IsNullOrWhiteSpace(ticket.Message))
            {
                throw new ArgumentException("A ticket needs an email and a message");
            }

            return _helpDesk.CreateTicket(ticket);
        }
    }
}
