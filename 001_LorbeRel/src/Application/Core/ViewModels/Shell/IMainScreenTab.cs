using System.Windows.Controls;
using Caliburn.Micro;

namespace LorbeRel.Application.Core.ViewModels.Shell;

/// <summary>
/// A tab of the main screen's navigation bar; its DisplayName is its header.
/// </summary>
public interface IMainScreenTab : IHaveDisplayName
{
    bool Available { get; }

    Dock Docking { get; }
}
