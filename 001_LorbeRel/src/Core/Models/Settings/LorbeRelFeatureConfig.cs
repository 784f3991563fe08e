namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The app's feature flags, bound from the remote config's "LorbeRel" section.
/// </summary>
public class LorbeRelFeatureConfig
{
    public bool MelranexPassInstallEnabled { get; set; }
    public bool DeeplinkOriginValidationEnabled { get; set; }
    public bool ReferAFriendEnabled { get; set; }
    public bool MsToolkitNotificationToastsEnabled { get; set; }
    public bool NewPreviewNotificationsEnabled { get; set; }
}
