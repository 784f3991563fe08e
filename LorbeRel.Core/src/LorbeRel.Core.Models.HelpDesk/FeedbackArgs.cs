/*
 * Data contract for a help desk form. It holds the sender, subject, message, form type and
 * optional bug issue type. It also holds attachments, whether to send diagnostics logs with their
 * settings, and the names of the filled fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Liberation.Diagnostics.Core;

namespace LorbeRel.Core.Models.HelpDesk
{
    [DataContract]
    public class FeedbackArgs
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public FeedbackFormTypes FeedbackType { get; set; }

        [DataMember]
        public BugReportIssueType? BugReportIssueType { get; set; }

        /// <summary>
        /// DataContractSerializer skips constructors and initializers, so this list is null after
        /// deserialization when the payload omits it.
        /// </summary>
        [DataMember]
        public List<Attachment> Attachments { get; set; } = new List<Attachment>();

        [DataMember]
        public bool SendDiagnosticsLogs { get; set; }

        [DataMember]
        public DiagnosticsSettings DiagnosticsSettings { get; set; }

        [DataMember]
        public List<string> FilledFields { get; set; } = new List<string>();
    }
}
