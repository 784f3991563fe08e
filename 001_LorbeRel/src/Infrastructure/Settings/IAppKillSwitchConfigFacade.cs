namespace LorbeRel.Infrastructure.Settings;

/// <summary>
/// The app kill switch settings shared with the service.
/// </summary>
public interface IAppKillSwitchConfigFacade
{
}
