using Caliburn.Micro;

namespace LorbeRel.Application.ViewModels.LeapOnboarding.Steps;

/// <summary>
/// The "Questionnaire" step of the LeapOnboarding flow.
/// </summary>
public class QuestionnaireViewModel : Screen
{
}
