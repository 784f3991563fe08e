/*
 * Picks a data template for a StatusType value by mapping each enum case to a resource key and
 * looking that key up from the container element. It falls back to the base selector when the
 * container is not a FrameworkElement, the item is null, the case is unmapped or the resource is
 * not a DataTemplate. A non-null item of any other type throws ArgumentException.
 */
namespace LorbeRel.NewViews.Status.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Application.Core.ViewModels.Status;

    [Obsolete("WVPN-3742")]
    public class VpnStatusStripTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // FindResource needs a FrameworkElement, so without one no lookup is possible.
            if (container is not FrameworkElement element || item is null)
            {
                return base.SelectTemplate(item, container);
            }

            StatusType statusType;
            if (item is StatusType type)
            {
                statusType = type;
            }
            else
            {
                throw new ArgumentException($"Expected status type enum. Received: {item}");
            }

            string resource = statusType switch
            {
                StatusType.Unprotected => "UnprotectedVpnStatus",
                StatusType.Disabled => "DisabledVpnStatus",
                StatusType.Connecting => "ConnectingVpnStatus",
                StatusType.AutoConnect => "AutoConnectVpnStatus",
                StatusType.Protected => "ProtectedVpnStatus",
                StatusType.Paused => "PausedVpnStatus",
                StatusType.Failed => "FailedVpnStatus",
                StatusType.Meshnet => "MeshnetStatus",
                _ => null
            };

            if (resource is null)
            {
                return base.SelectTemplate(item, container);
            }

            // FindResource throws if the key is found nowhere in the resource chain, so the cast
            // only covers a resource that exists but is not a template.
            DataTemplate resultPresenter = element.FindResource(resource) as DataTemplate;

            return resultPresenter ?? base.SelectTemplate(item, container);
        }
    }
}
