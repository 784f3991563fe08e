using MediatR;

namespace LorbeRel.Core.Interfaces.Messaging;

/// <summary>
/// A message published through the event facade (a MediatR notification).
/// </summary>
public interface IBaseEvent : INotification
{
}
