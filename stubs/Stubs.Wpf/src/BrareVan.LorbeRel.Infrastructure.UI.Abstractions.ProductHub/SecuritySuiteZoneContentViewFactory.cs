// Stands in for the maker's UI abstractions (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.ProductHub): a card of the
// security suite zone, its view bound to its view model (both from the container) with the card's place in the zone.
using System;
using System.Windows;
using Microsoft.Extensions.DependencyInjection;

namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions.ProductHub
{
    public enum SecuritySuiteCardPriority
    {
        DEDICATED_IP,
        DEDICATED_SERVER
    }

    public class SecuritySuiteZoneProperties
    {
        public SecuritySuiteZoneProperties(SecuritySuiteCardPriority priority)
        {
            Priority = priority;
        }

        public SecuritySuiteCardPriority Priority { get; }
    }

    public class SecuritySuiteZoneContent
    {
        public SecuritySuiteZoneContent(FrameworkElement view, SecuritySuiteZoneProperties properties)
        {
            View = view;
            Properties = properties;
        }

        public FrameworkElement View { get; }

        public SecuritySuiteZoneProperties Properties { get; }
    }

    public static class SecuritySuiteZoneContentViewFactory
    {
        public static SecuritySuiteZoneContent Create<TView, TViewModel>(SecuritySuiteZoneProperties properties, IServiceProvider serviceProvider)
            where TView : FrameworkElement
        {
            var view = serviceProvider.GetRequiredService<TView>();
            view.DataContext = serviceProvider.GetRequiredService<TViewModel>();
            return new SecuritySuiteZoneContent(view, properties);
        }
    }
}
