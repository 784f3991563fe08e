/*
 * Holds one IResiliencyUrls instance, fixed at construction, behind a read-only property.
 */
using LorbeRel.Core.Interfaces.Resiliency;

namespace LorbeRel.Infrastructure.Common
{
    public class InternalResiliencyUrlContainer
    {
        public InternalResiliencyUrlContainer(IResiliencyUrls resiliencyUrls)
        {
            ResiliencyUrls = resiliencyUrls;
        }

        public IResiliencyUrls ResiliencyUrls { get; }
    }
}
