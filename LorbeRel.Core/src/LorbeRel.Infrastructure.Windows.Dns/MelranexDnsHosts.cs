/*
 * Splits the ';'-separated DnsHosts setting into entries and drops blank ones; the task is already
 * complete when it is returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.Settings;
using LorbeRel.Resources.Properties;

namespace LorbeRel.Infrastructure.Windows.Dns
{
    /// <summary>
    /// The product's DNS servers, from the DnsHosts setting.
    /// </summary>
    public class MelranexDnsHosts : IDnsHosts
    {
        public Task<IEnumerable<string>> Addresses()
        {
            // The setting is read on every call and entries are not trimmed, so "a; b;" yields "a"
            // and " b".
            return Task.FromResult<IEnumerable<string>>(ConstResources.DnsHosts.Split(';')
                .Where(h => !string.IsNullOrWhiteSpace(h)).ToList());
        }
    }
}
