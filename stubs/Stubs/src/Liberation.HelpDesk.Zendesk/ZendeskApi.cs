// Stands in for Liberation.HelpDesk.Zendesk.ZendeskApi (the maker's help desk library): Zendesk's upload
// and request endpoints over the HttpClient it is given, whose base address comes from a setting.
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Liberation.HelpDesk.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Liberation.HelpDesk.Zendesk
{
    public class ZendeskApi : IHelpDesk
    {
        private readonly HttpClient _client;

        public ZendeskApi(HttpClient client)
        {
            _client = client;
        }

        public async Task<string> UploadAttachment(Attachment attachment)
        {
            var content = new StreamContent(attachment.Data);
            content.Headers.ContentType = new MediaTypeHeaderValue("application/binary");
            var response = await _client.PostAsync("api/v2/uploads.json?filename=" + System.Uri.EscapeDataString(attachment.Name), content);
            response.EnsureSuccessStatusCode();

            return (string)JObject.Parse(await response.Content.ReadAsStringAsync())["upload"]["token"];
        }

        public async Task<int> CreateTicket(TicketRequest request, string[] uploadTokens)
        {
            var body = new
            {
                request = new
                {
                    requester = new { name = request.Name, email = request.Email },
                    subject = request.Subject,
                    comment = new { body = request.Message, uploads = uploadTokens }
                }
            };
            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            var response = await _client.PostAsync("api/v2/requests.json", content);
            response.EnsureSuccessStatusCode();

            return (int)JObject.Parse(await response.Content.ReadAsStringAsync())["request"]["id"];
        }
    }
}
