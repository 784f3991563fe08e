/*
 * Turns a ServerGroup into icon types through its ToIconTypes extension for XAML bindings. Any
 * other value, null included, is returned unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melranex.UI.Controls.Controls.Icons;
using LorbeRel.Application.Extensions;
using ServerGroup = LorbeRel.Core.Models.Servers.ServerGroup;

namespace LorbeRel.Views.Dashboard.Connection.Converters
{
    internal class ServerGroupToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is ServerGroup serverGroup ? serverGroup.ToIconTypes() : value;

        /// <summary>
        /// ConvertBack throws, so bindings that use this converter must stay one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }
}
