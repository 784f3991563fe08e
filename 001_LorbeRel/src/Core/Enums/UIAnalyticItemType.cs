namespace LorbeRel.Core.Enums;

/// <summary>
/// The kind of UI item an AnalyticsEvent reports.
/// </summary>
public enum UIAnalyticItemType
{
    NativeButton,
    Click
}
