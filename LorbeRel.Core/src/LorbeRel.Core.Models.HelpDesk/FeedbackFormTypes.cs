/*
 * Kinds of help desk form: bug report, general feedback or connection issue.
 */
namespace LorbeRel.Core.Models.HelpDesk
{
    public enum FeedbackFormTypes
    {
        BugReport,
        Feedback,
        ConnectionIssue
    }
}
