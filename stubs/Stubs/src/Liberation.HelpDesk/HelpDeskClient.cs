// Stands in for Liberation.HelpDesk.HelpDeskClient (the maker's help desk library): uploads a ticket's
// attachments, then creates the ticket with their tokens.
using System.Collections.Generic;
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

        public async Task<int> SendTicket(TicketRequest ticket)
        {
            var tokens = new List<string>();
            foreach (var attachment in ticket.Attachments)
            {
                tokens.Add(await _helpDesk.UploadAttachment(attachment));
            }

            return await _helpDesk.CreateTicket(ticket, tokens.ToArray());
        }
    }
}
