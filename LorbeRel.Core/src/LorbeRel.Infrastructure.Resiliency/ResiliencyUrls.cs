/*
 * Wraps an IUrlRotation that an async factory builds once, on demand; Url and Rotate both await
 * that same rotation, so the factory runs on the first use of either.
 */
using System;
using System.Threading.Tasks;
using LorbeRel.Core.Interfaces.Resiliency;

namespace LorbeRel.Infrastructure.Resiliency
{
    /// <summary>
    /// Base URLs from a rotation that is created on first use.
    /// </summary>
    public class ResiliencyUrls : IResiliencyUrls
    {
        /// <summary>
        /// Lazy caches the Task itself, so a faulted factory stays faulted for every later call.
        /// </summary>
        private readonly Lazy<Task<IUrlRotation>> _rotation;

        public ResiliencyUrls(Func<Task<IUrlRotation>> rotationFactory)
        {
            _rotation = new Lazy<Task<IUrlRotation>>(rotationFactory);
        }

        public Task<string> Url => GetUrl();

        public async Task<bool> Rotate()
        {
            return (await _rotation.Value).MoveNext();
        }

        private async Task<string> GetUrl()
        {
            return (await _rotation.Value).Current;
        }
    }
}
