namespace LorbeRel.Resources;

/// <summary>
/// The keys of the app's translated texts (BrareVan.UI.Localization.Extensions.GetEnumValue gives the
/// text of the language loaded).
/// </summary>
public enum TranslationKeys
{
    ConnectDurationFiveMinutes,
    ConnectDurationFifteenMinutes,
    ConnectDurationThirtyMinutes,
    ConnectDurationOneHour,
    ConnectDurationOneDay,
    ConnectDurationIndefinitely,
    ListPlusX,
}
