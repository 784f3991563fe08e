using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.DedicatedIp;

/// <summary>
/// The dedicated IP card of the security suite zone; its view binds nothing yet.
/// </summary>
public class DedicatedIpSecuritySuiteCardViewModel : Screen
{
}
