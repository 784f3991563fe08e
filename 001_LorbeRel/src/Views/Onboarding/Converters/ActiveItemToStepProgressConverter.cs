/*
 * Turns a list of steps and the active step into one StepProgressItem per step for the progress
 * bars. values[0] is the step list and values[1] the active item. The active item's position
 * decides which steps are full, current or pending. Conversion runs one way only.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace LorbeRel.Views.Onboarding.Converters;

public class ActiveItemToStepProgressConverter : IMultiValueConverter
{
    private const int FilledValue = 100;
    private const int EmptyValue = 0;

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Missing or null inputs give an empty array, so the bound container shows no bars instead
        // of throwing.
        if (values is null || values.Length < 2
            || values[0] is not IEnumerable items
            || values[1] is null)
        {
            return Array.Empty<StepProgressItem>();
        }

        var itemsArray = items.Cast<object>().ToArray();
        var count = itemsArray.Length;
        var progress = new StepProgressItem[count];
        var currentIndex = Array.IndexOf(itemsArray, values[1]);

        for (var i = 0; i < count; i++)
        {
            var state = currentIndex < 0 || i > currentIndex
                ? StepProgressState.ToDo
                : i == currentIndex
                    ? StepProgressState.InProgress
                    : StepProgressState.Completed;

            // Steps up to and including the current one are full (100) and later ones are 0.
            // CurrentStep is 1-based, so index 1 reads as step 2 of 4.
            progress[i] = new StepProgressItem
            {
                Value = i <= currentIndex ? FilledValue : EmptyValue,
                CurrentStep = i + 1,
                TotalSteps = count,
                State = state,
            };
        }

        return progress;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
