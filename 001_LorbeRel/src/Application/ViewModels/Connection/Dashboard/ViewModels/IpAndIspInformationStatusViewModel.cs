using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Connection.Dashboard.ViewModels;

/// <summary>
/// The dashboard's IP and ISP tile on the map; its view binds nothing yet.
/// </summary>
public class IpAndIspInformationStatusViewModel : Screen
{
}
