/*
 * Data contract with a success flag, an optional issue type, whether logs and installed apps were
 * included, an image count, and the filled fields as one string.
 */
using System.Runtime.Serialization;

namespace LorbeRel.Core.Models.HelpDesk
{
    [DataContract]
    public class CallbackArgs
    {
        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public BugReportIssueType? BugReportIssueType { get; set; }

        [DataMember]
        public bool SendDiagnosticsLogs { get; set; }

        [DataMember]
        public bool IncludeInstalledApps { get; set; }

        [DataMember]
        public int ImagesCount { get; set; }

        [DataMember]
        public string FilledFields { get; set; }
    }
}
