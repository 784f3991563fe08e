/*
 * Per-step data for one progress bar: fill value, position, total and state.
 */
namespace LorbeRel.Views.LeapOnboarding.ProgressBar;

public class StepProgressItem
{
    public int Value { get; init; }

    public int TotalSteps { get; init; }

    public int CurrentStep { get; init; }

    public StepProgressState State { get; init; }
}
