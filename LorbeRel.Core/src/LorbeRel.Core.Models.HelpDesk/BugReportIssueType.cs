/*
 * Categories a bug report can be filed under: connection, application or other.
 */
namespace LorbeRel.Core.Models.HelpDesk
{
    public enum BugReportIssueType
    {
        Connection,
        Application,
        Other
    }
}
