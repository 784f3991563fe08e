/*
 * Maps a ConnectionState to a bool telling bindings whether the connection counts as up.
 * Connected, Renewing and Reconnecting give true. It works only one way, since ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using LorbeRel.Application.ViewModels.SidePanel.Connection;

namespace LorbeRel.Views.DashboardOld.Converters
{
    public class ConnectionStateToIsConnectedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ConnectionState state;
            // A null value, or any value that is not a ConnectionState, yields false instead of
            // throwing.
            if (value is ConnectionState connectionState)
            {
                state = connectionState;
            }
            else
            {
                return false;
            }

            switch (state)
            {
                case ConnectionState.Connected:
                case ConnectionState.Renewing:
                case ConnectionState.Reconnecting:
                    return true;
                case ConnectionState.Connecting:
                case ConnectionState.Disconnecting:
                case ConnectionState.Interrupted:
                case ConnectionState.Quarantined:
                case ConnectionState.Disconnected:
                case ConnectionState.Failed:
                case ConnectionState.VpnPromotion:
                case ConnectionState.LoadingCountryData:
                case ConnectionState.LoadingNetworkData:
                case ConnectionState.Paused:
                    return false;
                // A value not listed, such as a newly added enum member or an integer cast to
                // ConnectionState, throws here, so every new state needs its own case.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
