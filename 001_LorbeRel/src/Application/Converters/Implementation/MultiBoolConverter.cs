/*
 * Combines several bound bool values into one bool for a multibinding, and the converter parameter
 * picks the logic: "or", "nand", "nor", or AND for anything else. Compute is public and static, so
 * other code can apply the same logic without the converter.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace LorbeRel.Application.Converters.Implementation;

public class MultiBoolConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Any non-bool value, such as a binding that has not resolved yet, makes the result false
        // whatever the parameter is.
        if (!values.All(v => v is bool))
        {
            return false;
        }

        return Compute(values, parameter);
    }

    public static bool Compute(object[] values, object parameter)
    {
        bool anyAreTrue;
        var param = parameter as string;
        switch (param)
        {
            case "nand":
                anyAreTrue = !values.Select(v => (bool)v).All(v => v);
                break;

            case "or":
                anyAreTrue = values.Select(v => (bool)v).Any(v => v);
                break;

            case "nor":
                anyAreTrue = !values.Select(v => (bool)v).Any(v => v);
                break;

            // A null or unrecognized parameter means AND; with no values, AND yields true while
            // "or" yields false.
            default:
                anyAreTrue = values.Select(v => (bool)v).All(v => v);
                break;
        }

        return anyAreTrue;
    }

    public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
