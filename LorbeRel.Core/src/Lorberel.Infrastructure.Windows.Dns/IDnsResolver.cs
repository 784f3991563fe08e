/*
 * Contract for asynchronously looking up the IP addresses of a host name.
 */
using System.Net;
using System.Threading.Tasks;

namespace Lorberel.Infrastructure.Windows.Dns
{
    public interface IDnsResolver
    {
        Task<IPAddress[]> Resolve(string host);
    }
}
