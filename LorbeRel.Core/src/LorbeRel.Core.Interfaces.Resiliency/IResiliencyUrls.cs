/*
 * Declares an awaitable current URL and a Rotate call that returns a bool.
 */
using System.Threading.Tasks;

namespace LorbeRel.Core.Interfaces.Resiliency
{
    public interface IResiliencyUrls
    {
        Task<string> Url { get; }

        Task<bool> Rotate();
    }
}
