// Stands in for the maker's shell library (BrareVan.LorbeRel.Shell.Abstractions.DeepLinks): one action name mapped to its handler type.
using System;

namespace BrareVan.LorbeRel.Shell.Abstractions.DeepLinks
{
    public class DeepLinkRegistration
    {
        public DeepLinkRegistration(string action, Type handlerType, DeepLinkConfiguration configuration)
        {
            Action = action;
            HandlerType = handlerType;
            Configuration = configuration;
        }

        public string Action { get; }

        public Type HandlerType { get; }

        public DeepLinkConfiguration Configuration { get; }
    }
}
