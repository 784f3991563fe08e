namespace LorbeRel.Core.Interfaces.Settings;

public interface IAppSettingsManager
{
    LorbeRel.Core.Models.Settings.AppSettings Get();
}
