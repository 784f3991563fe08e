/*
 * Data contract for a help desk attachment: a name, a path, and whether it is a file or an image.
 */
using System.Runtime.Serialization;

namespace LorbeRel.Core.Models.HelpDesk
{
    [DataContract]
    public class Attachment
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public AttachmentTypes Type { get; set; }
    }
}
