// Stands in for Liberation.HelpDesk.Contracts.TicketRequest (the maker's help desk library): a new help desk ticket.
using System.Collections.Generic;

namespace Liberation.HelpDesk.Contracts
{
    public class TicketRequest
    {
        public string Name { get; set; }

        public string Email { get; set; }

        public string Subject { get; set; }

        public string Message { get; set; }

        public List<Attachment> Attachments { get; } = new List<Attachment>();
    }
}
