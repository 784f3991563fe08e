/*
 * WPF binding converter that maps a Meshnet OS type to an icon, with the converter parameter
 * choosing the small, medium or large variant.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BrareVan.LorbeRel.Meshnet.Contracts.Models;
using LorbeRel.Application.Extensions;
using LorbeRel.Shared;

namespace LorbeRel.Views.Connection.Dashboard.Converters;

public class MeshnetOsTypeToIconConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not MeshnetOsType osType)
        {
            return value;
        }

        // The parameter passes through StringExtensions.SafeToLowercaseString before it is matched
        // against "sm", "md" and "lg". For example, "md" returns ToIconMdTypes(). Any other
        // parameter, like a non-OS-type value above, returns the input unchanged.
        return StringExtensions.SafeToLowercaseString(parameter) switch
        {
            "sm" => osType.ToIconSmTypes(),
            "md" => osType.ToIconMdTypes(),
            "lg" => osType.ToIconLgTypes(),
            _ => value
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
