// Stand-in for the Liberation help desk client (Liberation.HelpDesk.Contracts): a ticket attachment.
using System.IO;

namespace Liberation.HelpDesk.Contracts
{
    public class Attachment
    {
        public string Name { get; set; }

        public Stream Data { get; set; }
    }
}
