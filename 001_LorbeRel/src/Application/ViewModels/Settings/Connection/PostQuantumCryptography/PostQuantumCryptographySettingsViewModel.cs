using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.Settings.Connection.PostQuantumCryptography;

/// <summary>
/// The post-quantum encryption settings item.
/// </summary>
public class PostQuantumCryptographySettingsViewModel : Screen
{
}
