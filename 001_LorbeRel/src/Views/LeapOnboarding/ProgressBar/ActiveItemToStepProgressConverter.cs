/*
 * Turns a step collection and the active step from a multi-binding into one progress item per
 * step, placed by the active step's position.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace LorbeRel.Views.LeapOnboarding.ProgressBar;

public class ActiveItemToStepProgressConverter : IMultiValueConverter
{
    private const int FilledValue = 100;
    private const int EmptyValue = 0;

    public object Convert(object[] values, Type targetType, object? parameter, CultureInfo culture)
    {
        // Expects the step list first and the active item second; anything else yields an empty
        // array.
        if (values is not { Length: >= 2 }
            || values[0] is not IEnumerable steps
            || values[1] is null)
        {
            return Array.Empty<StepProgressItem>();
        }

        var stepItems = steps.Cast<object>().ToArray();
        var totalSteps = stepItems.Length;
        var progressView = new StepProgressItem[totalSteps];
        var activeIndex = Array.IndexOf(stepItems, values[1]);

        for (var i = 0; i < totalSteps; i++)
        {
            var state = activeIndex < 0
                ? StepProgressState.ToDo
                : i < activeIndex
                    ? StepProgressState.Completed
                    : i == activeIndex
                        ? StepProgressState.InProgress
                        : StepProgressState.ToDo;

            progressView[i] = new()
            {
                Value = state is StepProgressState.ToDo ? EmptyValue : FilledValue,
                CurrentStep = i + 1,
                TotalSteps = totalSteps,
                State = state
            };
        }

        return progressView;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object? parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
