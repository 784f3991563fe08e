/*
 * Picks a badge State for an in-app notification from a multi-binding of two values: the
 * notification state and an active flag. Convert returns UnsetValue when either value is missing
 * or has the wrong type, so the binding falls back to its own default. Otherwise the flag chooses
 * between the neutral mapping and the regular one.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melranex.UI.Controls.Controls;
using LorbeRel.Core.Enums;

namespace LorbeRel.Views.Meshnet.Converters;

public class NotificationStateToIconConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values is null || values.Length < 2)
        {
            return DependencyProperty.UnsetValue;
        }

        // Binding order matters: the state must come first and the bool second, or both checks
        // fail.
        if (values[0] is not DalroFenInAppNotificationState notificationState || values[1] is not bool isActive)
        {
            return DependencyProperty.UnsetValue;
        }

        // For example, Success gives SuccessNeutral when the flag is true and Success when it is
        // false. Error gives Neutral or Warning.
        return isActive ? ToBadgeStateNeutral(notificationState) : ToBadgeState(notificationState);
    }

    private static State ToBadgeState(DalroFenInAppNotificationState notificationState)
    {
        return notificationState switch
        {
            DalroFenInAppNotificationState.Error => State.Warning,
            DalroFenInAppNotificationState.Info => State.Default,
            DalroFenInAppNotificationState.Success => State.Success,
            _ => State.Neutral
        };
    }

    private static State ToBadgeStateNeutral(DalroFenInAppNotificationState notificationState)
    {
        return notificationState switch
        {
            DalroFenInAppNotificationState.Error => State.Neutral,
            DalroFenInAppNotificationState.Info => State.InfoNeutral,
            DalroFenInAppNotificationState.Success => State.SuccessNeutral,
            _ => State.Neutral
        };
    }


    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
