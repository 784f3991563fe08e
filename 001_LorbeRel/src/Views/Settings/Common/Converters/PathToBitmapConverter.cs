/*
 * Loads a bitmap from the text of the bound value through the ImagePathToBitmap extension. A null
 * value gives null, and any exception while loading also gives null, so the binding ends with no
 * image instead of failing.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BrareVan.UI.Bitmaps;

namespace LorbeRel.Views.Settings.Common.Converters;

public class PathToBitmapConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        try
        {
            return value?.ToString()?.ImagePathToBitmap();
        }
        catch (Exception)
        {
            return null;
        }
    }

    public object ConvertBack(object value, Type targetType, object? parameter, CultureInfo culture) => throw new NotImplementedException();
}
