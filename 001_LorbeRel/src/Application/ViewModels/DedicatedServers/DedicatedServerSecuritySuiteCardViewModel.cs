using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.DedicatedServers;

/// <summary>
/// The dedicated server card of the security suite zone; its view binds nothing yet.
/// </summary>
public class DedicatedServerSecuritySuiteCardViewModel : Screen
{
}
