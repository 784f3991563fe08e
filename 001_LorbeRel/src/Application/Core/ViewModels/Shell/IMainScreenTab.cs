using System.Windows.Controls;

namespace LorbeRel.Application.Core.ViewModels.Shell;

/// <summary>
/// A tab of the main screen's navigation bar.
/// </summary>
public interface IMainScreenTab
{
    bool Available { get; }

    Dock Docking { get; }
}
