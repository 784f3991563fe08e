/*
 * Picks the icon for a server search result from the connection state worked out from two bound
 * values: the current connection info and the item. A null array or one with fewer than two values
 * gives Idle. Connected and Connecting show MelranexLynx; every other state shows OpenVpn.
 */
using BrareVan.UI.Aurora.Controls.Controls.Icons;
using LorbeRel.Application.ViewModels.Servers.ServerList;
using LorbeRel.Application.ViewModels.Servers.ServerList.Models;
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRel.Views.Servers.ServerList.Converters;

public class ServerStateToServerSearchIconConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object? parameter, CultureInfo culture)
    {
        var state = values is not null && values.Length > 1
            ? CurrentServerConnectionStateResolver.Resolve(values[0] as CurrentServerConnectionInfo, values[1])
            : ServerVpnState.Idle;

        var requiredConnection = state is ServerVpnState.Connected or ServerVpnState.Connecting;

        return requiredConnection
            ? IconTypes.MelranexLynx
            : IconTypes.OpenVpn;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}
