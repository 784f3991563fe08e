/*
 * Maps a ConnectionState value to a resource key and looks up the matching DataTemplate from the
 * container element. Each connection state therefore gets its own layout, while related states
 * share one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Application.ViewModels.SidePanel.Connection;

namespace LorbeRel.Views.SidePanel.Connection.Templates
{
    /// <summary>
    /// Defines internal logic to select appropriate layout for side panel items.
    /// </summary>
    public class ConnectionStateTemplateSelector : DataTemplateSelector
    {
        /// <inheritdoc/>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Without a FrameworkElement container or an item, there is nothing to search
            // resources from, so the base selector's result is returned.
            if (!(container is FrameworkElement element) || item == null)
            {
                return base.SelectTemplate(item, container);
            }

            var sidePanelState = default(ConnectionState);

            // Only ConnectionState values are accepted. Any other item type throws
            // ArgumentException naming the type received.
            if (item is ConnectionState state)
            {
                sidePanelState = state;
            }
            else
            {
                throw new ArgumentException($"Expected `{nameof(ConnectionState)}` enum. Received: {item.GetType()}");
            }

            // PreConnecting and CurrentlyConnecting both map to "Connecting", and Postconnecting
            // maps to "Connected". Any unlisted value falls back to "Disconnected".
            var resourceKey = sidePanelState switch
            {
                ConnectionState.Disconnected => "Disconnected",
                ConnectionState.PreConnecting or ConnectionState.CurrentlyConnecting => "Connecting",
                ConnectionState.Postconnecting or ConnectionState.Connected => "Connected",
                ConnectionState.Paused => "Paused",
                ConnectionState.AutoConnected => "AutoConnected",
                ConnectionState.AutoConnectionDelay or ConnectionState.ManualNetworkSelection or
                    ConnectionState.ManualoToAutomatic => "AutoConnecting",
                ConnectionState.OnTrustedNetwork => "OnTrustedNetwork",
                ConnectionState.Disconnecting => "Disconnecting",
                ConnectionState.Offline => "Offline",
                _ => "Disconnected"
            };

            // FindResource searches up the element tree and then application resources, and throws
            // if the key is absent. A resource that is not a DataTemplate yields null.
            return element.FindResource(resourceKey) as DataTemplate;
        }
    }
}
