// Stands in for Liberation.HelpDesk.Contracts.Attachment (the maker's help desk library): a file sent with a ticket.
using System.IO;

namespace Liberation.HelpDesk.Contracts
{
    public class Attachment
    {
        public string Name { get; set; }

        public Stream Data { get; set; }
    }
}
