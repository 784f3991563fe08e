/*
 * A data contract describing one application across the service boundary: its path, name, type and
 * startup arguments, each serialized.
 */
using System.Runtime.Serialization;
using LorbeRel.Core.Models.Settings;

namespace LorbeRel.ServiceProxy.Settings
{
    [DataContract]
    public class AppInfoProxy
    {
        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public AppType AppType { get; set; }

        [DataMember]
        public string StartupArgs { get; set; }
    }
}
