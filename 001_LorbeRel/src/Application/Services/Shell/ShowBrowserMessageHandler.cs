using LorbeRel.Core.Interfaces.Shell;
using LorbeRel.Core.Messages.Shell;
using MediatR;

namespace LorbeRel.Application.Services.Shell;

/// <summary>
/// Opens the address a ShowBrowserMessage carries (a toast's or an in-app notification's link) through the browser,
/// which checks it against the allowed domains.
/// </summary>
public class ShowBrowserMessageHandler : INotificationHandler<ShowBrowserMessage>
{
    private readonly IBrowser _browser;

    public ShowBrowserMessageHandler(IBrowser browser)
    {
        _browser = browser;
    }

    public Task Handle(ShowBrowserMessage notification, CancellationToken cancellationToken) => _browser.Open(notification.Url);
}
