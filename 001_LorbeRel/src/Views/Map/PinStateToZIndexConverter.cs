/*
 * Maps pin states to Z-index values for a binding. OnValid gives 2 and OnAvailable gives 1, so
 * those pins draw above pins with any other state, which give 0.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using LorbeRel.Core.Models.Map;

namespace LorbeRel.Views.Map;

public class PinStateToZIndexConverter: IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        switch ((MapItemStates)value)
        {
            case MapItemStates.OnAvailable:
                return 1;
            case MapItemStates.OnValid:
                return 2;
            default:
                return 0;
        }
    }

    /// <summary>
    /// An unrecognised integer, including 0, gives Available. A state other than the two mapped
    /// ones therefore does not survive a round trip.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        switch ((int)value)
        {
            case 1:
                return MapItemStates.OnAvailable;
            case 2:
                return MapItemStates.OnValid;
            default:
                return MapItemStates.Available;
        }
    }
}
