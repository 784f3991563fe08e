// Stand-in for the Liberation help desk client (Liberation.HelpDesk.Contracts): a ticket to create.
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
