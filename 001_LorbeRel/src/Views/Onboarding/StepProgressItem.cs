/*
 * Data for one step bar: fill value, 1-based step number, step total and state, as filled in by
 * ActiveItemToStepProgressConverter.
 */
using LorbeRel.Views.Onboarding.Converters;

namespace LorbeRel.Views.Onboarding;

public class StepProgressItem
{
    public int Value { get; set; }

    public int TotalSteps { get; set; }

    public int CurrentStep { get; set; }

    public StepProgressState State { get; set; }
}
