/*
 * Maps an icon type and its state to the name of an indicator colour. Only icons whose enum name
 * starts with the notification prefix get a coloured indicator; other icons get "NoIndicator", and
 * missing or mistyped input gets "Unknown".
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melranex.UI.Controls.Controls;
using Melranex.UI.Controls.Controls.Icons;

namespace LorbeRel.Application.Converters.Implementation;

public class IconStateToIndicatorStatusConverter : IMultiValueConverter
{
    private const string IconWithIndicatorPrefix = "Notification";
    
    private const int IconTypeIndex = 0;
    private const int StateIndex = 1;
    
    private const int ValuesCount = 2;    

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    { 
        // Expects values[0] to be an IconTypes and values[1] a State; any values beyond those two
        // are ignored.
        if (values.Length < ValuesCount ||
            values[IconTypeIndex] is not IconTypes iconType ||
            values[StateIndex] is not State state)
        {
            return "Unknown";
        }    
        
        // The check reads the enum member's name, so renaming an IconTypes member changes whether
        // it shows an indicator.
        return iconType.ToString().StartsWith(IconWithIndicatorPrefix) is true ?
            MapStateToColor(state) :
            "NoIndicator";
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Critical and Error share red, and the five interaction states such as Hover and Disabled all
    /// map to grey; for example, State.Warning on a notification icon gives "IndicatorOrange".
    /// </summary>
    private static string MapStateToColor(in State state) => state switch
    {
        State.Critical or State.Error => "IndicatorRed",
        State.Warning => "IndicatorOrange",
        State.On => "IndicatorGreen",
        State.Off => "IndicatorBlue",
        State.Default or State.Hover or State.Pressed or State.Selected or State.Disabled => "IndicatorGrey",
        _ => "UnknownIndicatorColor"
        // For State.Unknown we expect not always initialized data displayed in ui, i.e. we don't want to differentiate icons
    };
}
