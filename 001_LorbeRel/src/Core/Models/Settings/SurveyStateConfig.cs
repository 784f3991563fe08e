namespace LorbeRel.Core.Models.Settings;

/// <summary>
/// The surveys state, bound from the "Surveys" settings store.
/// </summary>
public class SurveyStateConfig
{
}
