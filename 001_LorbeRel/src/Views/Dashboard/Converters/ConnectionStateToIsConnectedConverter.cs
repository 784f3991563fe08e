/*
 * Turns a connection state into a boolean for one-way bindings. Input that is not a
 * ConnectionState, including null, yields false. Three states map to true: Connected, Error and
 * TrustedNetwork. Every other listed state, including all of the meshnet exit node states, maps to
 * false.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using LorbeRel.Application.ViewModels.SidePanel.Connection;

namespace LorbeRel.Views.Dashboard.Converters
{
    public class ConnectionStateToIsConnectedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ConnectionState connectionState;

            // The type test comes first, so a null or foreign value returns false instead of
            // failing on the unboxing cast.
            if (value is ConnectionState)
            {
                connectionState = (ConnectionState) value;
            }
            else
            {
                return false;
            }

            // Each listed member gets an explicit result, so a member added to the enum later
            // reaches the default branch and throws, rather than quietly mapping to false.
            switch (connectionState)
            {
                case ConnectionState.Disconnected:
                    return false;
                case ConnectionState.Connected:
                    return true;
                case ConnectionState.Connecting:
                    return false;
                case ConnectionState.Restoring:
                    return false;
                case ConnectionState.Disconnecting:
                    return false;
                // Error counts as true; for example, a ConnectionState.Error value binds as true,
                // exactly like Connected.
                case ConnectionState.Error:
                    return true;
                case ConnectionState.TrustedNetwork:
                    return true;
                case ConnectionState.ConnectedWithUserContest:
                    return false;
                case ConnectionState.DisconnectedByUser:
                    return false;
                case ConnectionState.ConnectedToMeshnetExitNode:
                    return false;
                case ConnectionState.ConnectingToMeshnetExitNode:
                    return false;
                case ConnectionState.RestoringToMeshnetExitNode:
                    return false;
                case ConnectionState.DisconnectingFromMeshnetExitNode:
                    return false;
                // Also reached by a numeric value cast to ConnectionState that matches none of the
                // named members.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Always throws, so bindings using this converter must be one-way; a two-way binding would
        /// throw when it writes back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
