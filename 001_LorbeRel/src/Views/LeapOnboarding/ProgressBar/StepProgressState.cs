using LorbeRel.Core.Attributes;
using LorbeRel.Resources;

namespace LorbeRel.Views.LeapOnboarding.ProgressBar;

/// <summary>
/// Progress indication states
/// </summary>
public enum StepProgressState
{
    /// <summary>
    /// Defined if progress has not yet started
    /// </summary>
    [TranslationKey(TranslationKeys.LeapOnboardingProgressStatusToDo)]
    ToDo = 0,

    /// <summary>
    /// Defined if progress has begun
    /// </summary>
    [TranslationKey(TranslationKeys.LeapOnboardingProgressStatusInProgress)]
    InProgress = 1,

    /// <summary>
    /// Defined if progress is completed
    /// </summary>
    [TranslationKey(TranslationKeys.LeapOnboardingProgressStatusCompleted)]
    Completed = 2
}
