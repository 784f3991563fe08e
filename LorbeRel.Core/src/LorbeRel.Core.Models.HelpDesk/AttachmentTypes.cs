/*
 * Kinds of help desk attachment: a plain file or an image.
 */
namespace LorbeRel.Core.Models.HelpDesk
{
    public enum AttachmentTypes
    {
        File,
        Image
    }
}
