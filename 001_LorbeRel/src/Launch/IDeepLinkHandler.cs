/*
 * Declares an asynchronous handler for a raised deep-link event.
 */
using System.Threading.Tasks;
using LorbeRel.Core.Messages.DeepLink;

namespace LorbeRel.Launch
{
  public interface IDeepLinkHandler
  {
    Task Handle(DeepLinkWasCalledEvent @event);
  }
}
