using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Core.Interfaces.Localization;

/// <summary>
/// The app's language changed, so texts built from translations are built again.
/// </summary>
public class LocalizationLanguageChanged : IEvent
{
}
