/*
 * Maps a ConnectionState value to a DataTemplate, looked up by resource key from the container's
 * resource scope. Several states share one key: Connecting and LoadingIp both use "Connecting",
 * while AutoConnecting, Reconnecting and WaitingNetwork all use "AutoConnecting". The keys must
 * exist as DataTemplate resources reachable from the container.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Application.Core.ViewModels.SidePanel.Connection;

namespace LorbeRel.NewViews.SidePanel.Connection.Templates
{
    public class ConnectionStateTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item, or a container that cannot search resources, goes to the base selector
            // rather than throwing.
            if (!(container is FrameworkElement element) || item == null)
            {
                return base.SelectTemplate(item, container);
            }

            ConnectionState connectionState;

            if (item is ConnectionState state)
            {
                connectionState = state;
            }
            else
            {
                // Any other non-null item type is treated as a binding error and throws instead of
                // falling back.
                throw new ArgumentException($"Expected `{nameof(ConnectionState)}` " +
                                            $"enum. Received: {item.GetType()}");
            }

            string dataTemplate;
            switch (connectionState)
            {
                case ConnectionState.Disconnected:
                    dataTemplate = "Disconnected";
                    break;
                case ConnectionState.Connecting:
                case ConnectionState.LoadingIp:
                    dataTemplate = "Connecting";
                    break;
                case ConnectionState.Connected:
                    dataTemplate = "Connected";
                    break;
                case ConnectionState.Paused:
                    dataTemplate = "Paused";
                    break;
                case ConnectionState.Meshnet:
                    dataTemplate = "Meshnet";
                    break;
                case ConnectionState.AutoConnected:
                    dataTemplate = "AutoConnected";
                    break;
                case ConnectionState.AutoConnecting:
                case ConnectionState.Reconnecting:
                case ConnectionState.WaitingNetwork:
                    dataTemplate = "AutoConnecting";
                    break;
                case ConnectionState.OnTrustedNetwork:
                    dataTemplate = "OnTrustedNetwork";
                    break;
                case ConnectionState.Disconnecting:
                    dataTemplate = "Disconnecting";
                    break;
                // Enum values with no case, such as values added later, show the disconnected
                // template.
                default:
                    dataTemplate = "Disconnected";
                    break;
            }

            // FindResource throws if the key is missing anywhere up the tree; a resource that is
            // not a DataTemplate yields null.
            return element.FindResource(dataTemplate) as DataTemplate;
        }
    }
}
