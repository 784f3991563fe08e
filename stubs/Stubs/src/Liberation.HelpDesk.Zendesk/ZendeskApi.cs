// Stand-in for the Liberation Zendesk client (Liberation.HelpDesk.Zendesk.ZendeskApi): posts the ticket
// as JSON to the HttpClient it is given (its base address comes from a setting); no help desk server is rebuilt.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Liberation.HelpDesk.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Liberation.HelpDesk.Zendesk
{
    public class ZendeskApi : IHelpDesk
    {
        private readonly HttpClient _httpClient;

        public ZendeskApi(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task<long> CreateTicket(TicketRequest ticket)
        {
            var body = new
            {
                ticket = new
                {
                    subject = ticket.Subject,
                    comment = new { body = ticket.Message },
                    requester = new { name = ticket.Name, email = ticket.Email },
                    attachments = ticket.Attachments.Select(a => new { name = a.Name, data = ReadBase64(a.Data) }).ToList()
                }
            };
            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            using (var response = await _httpClient.PostAsync("api/v2/tickets.json", content))
            {
                response.EnsureSuccessStatusCode();
                var json = JObject.Parse(await response.Content.ReadAsStringAsync());
                return json["ticket"]?["id"]?.Value<long>() ?? 0;
            }
        }

        private static string ReadBase64(Stream data)
        {
            using (var memory = new MemoryStream())
            {
                data.CopyTo(memory);
                return Convert.ToBase64String(memory.ToArray());
            }
        }
    }
}
