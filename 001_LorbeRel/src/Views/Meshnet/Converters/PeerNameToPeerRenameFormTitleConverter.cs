/*
 * Builds a rename-form title from the localized prefix for PeerEditNameTitlePreffix, followed by
 * the peer name in curly quotes.
 */
namespace LorbeRel.Views.Meshnet.Converters;

using System;
using System.Globalization;
using System.Windows.Data;
using BrareVan.UI.Localization.Extensions;
using LorbeRel.Resources;

public class PeerNameToPeerRenameFormTitleConverter : IValueConverter
{
    /// <summary>
    /// A null value leaves the quotes empty, because interpolating null yields an empty string.
    /// </summary>
    public object Convert(object? value, Type targetType, object parameter, CultureInfo culture) =>
        $"{TranslationKeys.PeerEditNameTitlePreffix.GetEnumValue()} “{value}”";

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotImplementedException();
}
