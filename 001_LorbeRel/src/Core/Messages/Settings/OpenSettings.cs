using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.Settings;

/// <summary>
/// Asks the UI to open a settings section.
/// </summary>
public class OpenSettings : IUiEvent
{
    public OpenSettings(LorbeRel.Core.Models.Settings.SettingType settingType, string action)
    {
        SettingType = settingType;
        Action = action;
    }

    public LorbeRel.Core.Models.Settings.SettingType SettingType { get; }
    public string Action { get; }
}
