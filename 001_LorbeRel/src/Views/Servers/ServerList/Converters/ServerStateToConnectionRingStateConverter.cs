using LorbeRel.Application.ViewModels.Servers.ServerList;
using LorbeRel.Application.ViewModels.Servers.ServerList.Models;
using LorbeRel.Views.Servers.Controls;
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRel.Views.Servers.ServerList.Converters;

/// <summary>
/// Maps the connection state worked out from two bound values (the current connection info and the
/// item) to a ConnectionRingState. Connected, Connecting and Paused map one to one. Every other
/// state, including the Idle used when fewer than two values arrive, maps to Disconnected.
/// </summary>
public class ServerStateToConnectionRingStateConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object? parameter, CultureInfo culture)
    {
        // values[0] is read as CurrentServerConnectionInfo (null if it is another type) and
        // values[1] goes to the resolver unchanged.
        var state = values is not null && values.Length > 1
            ? CurrentServerConnectionStateResolver.Resolve(values[0] as CurrentServerConnectionInfo, values[1])
            : ServerVpnState.Idle;

        return state switch
        {
            ServerVpnState.Connected => ConnectionRingState.Connected,
            ServerVpnState.Connecting => ConnectionRingState.Connecting,
            ServerVpnState.Paused => ConnectionRingState.Paused,
            _ => ConnectionRingState.Disconnected
        };
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}
