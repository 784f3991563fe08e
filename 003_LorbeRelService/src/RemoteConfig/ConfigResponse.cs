/*
 * Holds a flat string-to-string configuration set from the remote or local source.
 */
using System.Collections.Generic;

namespace LorbeRel.Service.RemoteConfig
{
    public class ConfigResponse
    {
        public IDictionary<string, string> Configuration { get; set; }
    }
}
