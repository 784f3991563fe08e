/*
 * Two one-way multi-binding converters for the specific-location list, each taking a
 * SpecificLocationChoice in slot 0 and an IConnectionTarget in slot 1. The first passes both to
 * SpecificLocationChoices.IsSaved and maps the answer to Visible or Collapsed. The second returns
 * SpecificLocationChoices.ContainsSavedLocation directly as a bool that drives expansion.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using LorbeRel.Application.ViewModels.Servers.ServerList.Interfaces;
using LorbeRel.Application.ViewModels.Settings.VpnConnection.SpecificLocation;

namespace LorbeRel.Views.Settings.VpnConnection.SpecificLocation;

/// <summary>
/// Shows the SpecificLocation item's delete button only when the value is a saved location; otherwise it is
/// collapsed.
/// </summary>
public class SavedSpecificLocationToVisibilityConverter : IMultiValueConverter
{
    public object Convert(object[]? values, Type targetType, object? parameter, CultureInfo? culture)
    {
        // A null array or fewer than two values yields Collapsed, and values past index 1 are
        // ignored.
        if (values is not { Length: >= 2 })
        {
            return Visibility.Collapsed;
        }

        // The as casts turn values of any other type, such as an unresolved binding's placeholder,
        // into null, which is passed on rather than rejected.
        var siblingValue = values[0] as SpecificLocationChoice;
        var piggybackedTarget = values[1] as IConnectionTarget;
        return SpecificLocationChoices.IsSaved(siblingValue, piggybackedTarget) ? Visibility.Visible : Visibility.Collapsed;
    }

    public object[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo? culture) =>
        throw new NotSupportedException();
}

/// <summary>
/// Auto-expands a specific-location group so the piggybacked saved child is visible.
/// </summary>
public class SavedSpecificLocationToExpandedConverter : IMultiValueConverter
{
    public object Convert(object[]? values, Type targetType, object? parameter, CultureInfo? culture)
    {
        if (values is not { Length: >= 2 })
        {
            // Missing inputs leave the group collapsed.
            return false;
        }

        var siblingValue = values[0] as SpecificLocationChoice;
        var piggybackedTarget = values[1] as IConnectionTarget;
        return SpecificLocationChoices.ContainsSavedLocation(siblingValue, piggybackedTarget);
    }

    public object[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo? culture) =>
        throw new NotSupportedException();
}
