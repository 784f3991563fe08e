/*
 * Switches the whole application to the wait cursor when a busy message arrives and puts back the
 * earlier override cursor when the not-busy message arrives.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using BrareVan.Communication.InProcess;
using LorbeRel.Core.Messages.Application;

namespace LorbeRel.Application.Common;

public class AppBusyHandler : IUiEventHandler<AppBusyChanged>
{
    private Cursor? _previousCursor;

    public async Task Handle(AppBusyChanged message, CancellationToken cancellationToken)
    {
        if (message.IsBusy)
        {
            // The existing override is stored so that it is restored rather than simply cleared.
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }
        else
        {
            Mouse.OverrideCursor = _previousCursor;
        }

        await Task.CompletedTask;
    }
}
