/*
 * Picks the location icon for a city search result from the connection state worked out from two
 * bound values: the current connection info and the item. With fewer than two values or a null
 * array the state is Idle. Connected and Connecting give MyLocation; every other state gives
 * Location.
 */
using BrareVan.UI.Aurora.Controls.Controls.Icons;
using LorbeRel.Application.ViewModels.Servers.ServerList;
using LorbeRel.Application.ViewModels.Servers.ServerList.Models;
using System;
using System.Globalization;
using System.Windows.Data;

namespace LorbeRel.Views.Servers.ServerList.Converters;

public class ServerStateToCitySearchIconConverter : IMultiValueConverter
{
    /// <summary>
    /// values[0] is read as CurrentServerConnectionInfo (null if it is another type) and values[1]
    /// is passed on as is.
    /// </summary>
    public object Convert(object[] values, Type targetType, object? parameter, CultureInfo culture)
    {
        var state = values is not null && values.Length > 1
            ? CurrentServerConnectionStateResolver.Resolve(values[0] as CurrentServerConnectionInfo, values[1])
            : ServerVpnState.Idle;

        var requiredConnection = state is ServerVpnState.Connected or ServerVpnState.Connecting;

        return requiredConnection
            ? IconTypes.MyLocation
            : IconTypes.Location;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}
