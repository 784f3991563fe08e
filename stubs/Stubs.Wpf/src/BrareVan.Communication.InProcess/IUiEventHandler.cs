// Stands in for the maker's in-process event bus (BrareVan.Communication.InProcess.IUiEventHandler<T>): a handler of events that touch the UI.
using MediatR;

namespace BrareVan.Communication.InProcess
{
    public interface IUiEventHandler<in T> : INotificationHandler<T>
        where T : INotification
    {
    }
}
