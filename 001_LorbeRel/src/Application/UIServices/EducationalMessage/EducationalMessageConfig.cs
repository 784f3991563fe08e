namespace LorbeRel.Application.UIServices.EducationalMessage;

/// <summary>
/// The educational messages state, bound from the "local" settings store.
/// </summary>
public class EducationalMessageConfig
{
}
