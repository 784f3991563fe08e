using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Messages.Application;

/// <summary>
/// Published when the app starts or ends work the user has to wait for.
/// </summary>
public class AppBusyChanged : IUiEvent
{
    public AppBusyChanged(bool isBusy)
    {
        IsBusy = isBusy;
    }

    public bool IsBusy { get; }
}
