/*
 * Chooses the DataTemplate for a VPN status strip by mapping each listed StatusType value to a
 * resource key and looking that key up from the container. A null item, or a container that is not
 * a FrameworkElement, goes to the base selector, which returns null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Application.Core.ViewModels.Status;

namespace LorbeRel.Views.Status.Controls
{
    public class VpnStatusStripTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var cnt = container as FrameworkElement;
            if (cnt == null || item == null)
            {
                return base.SelectTemplate(item, container);
            }

            StatusType status;
            // A non-null item that is not a StatusType is treated as a binding error and throws
            // instead of falling back.
            if (item is StatusType)
            {
                status = (StatusType)item;
            }
            else
            {
                throw new ArgumentException($"Expected status type enum. Received: {item}");
            }

            string templateKey;
            switch (status)
            {
                case StatusType.Unprotected:
                    templateKey = "UnprotectedVpnStatus";
                    break;

                case StatusType.Disabled:
                    templateKey = "DisabledVpnStatus";
                    break;

                case StatusType.Connecting:
                    templateKey = "ConnectingVpnStatus";
                    break;

                case StatusType.AutoConnect:
                    templateKey = "AutoConnectVpnStatus";
                    break;

                case StatusType.Protected:
                    templateKey = "ProtectedVpnStatus";
                    break;

                case StatusType.Paused:
                    templateKey = "PausedVpnStatus";
                    break;

                case StatusType.Failed:
                    templateKey = "FailedVpnStatus";
                    break;

                case StatusType.Meshnet:
                    templateKey = "MeshnetStatus";
                    break;

                // Enum values without a listed key get the base selector's result instead of a
                // resource lookup.
                default:
                    return base.SelectTemplate(item, container);
            }

            // FindResource searches up the element tree and then the application resources, and it
            // throws if the key is missing. A resource of another type becomes null through the as
            // cast. For example, Paused resolves PausedVpnStatus.
            return cnt.FindResource(templateKey) as DataTemplate;
        }
    }
}
