// Stand-in for the Liberation diagnostics library (Liberation.Diagnostics.Core): what goes into a diagnostics archive.
using System.Runtime.Serialization;

namespace Liberation.Diagnostics.Core
{
    [DataContract]
    public class DiagnosticsSettings
    {
        [DataMember]
        public string SettingsBasePath { get; set; }

        [DataMember]
        public bool IncludeInstalledApps { get; set; }
    }
}
