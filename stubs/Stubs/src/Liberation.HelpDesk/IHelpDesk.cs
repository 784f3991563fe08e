// Stands in for Liberation.HelpDesk.IHelpDesk (the maker's help desk library): a help desk server's API.
using System.Threading.Tasks;
using Liberation.HelpDesk.Contracts;

namespace Liberation.HelpDesk
{
    public interface IHelpDesk
    {
        /// <summary>Uploads a file and returns the token that attaches it to a ticket.</summary>
        Task<string> UploadAttachment(Attachment attachment);

        /// <summary>Creates the ticket and returns its number.</summary>
        Task<int> CreateTicket(TicketRequest request, string[] uploadTokens);
    }
}
