using System.Threading.Tasks;

namespace LorbeRel.Launch.DeepLink;

/// <summary>
/// Handles <see cref="DeepLinkAction"/>
/// </summary>
public interface IDeepLinkActionHandler
{
    /// <summary>
    /// Indicates does app should focus main window
    /// before executing deep link actions from <see cref="DeepLink"/>
    /// </summary>
    bool FocusMainWindow { get; }

    /// <summary>
    /// Indicates does app should lead user to login page
    /// or prompt him to login (if tray is used) before
    /// executing deep links actions from <see cref="DeepLink"/>
    /// </summary>
    bool RequireLogin { get; }

    /// <summary>
    /// Indicates does handler can handle this deep link action
    /// </summary>
    /// <param name="deepLinkAction">Deep Link Action</param>
    /// <returns>True if it can handle the deep link action, otherwise false</returns>
    bool CanHandle(DeepLinkAction deepLinkAction);

    /// <summary>
    /// Perform actions on link activation.
    /// This method is meant to be invoked only if <see cref="CanHandle(DeepLinkAction)"/> returns true
    /// </summary>
    Task Handle(DeepLinkAction deepLinkAction);
}
