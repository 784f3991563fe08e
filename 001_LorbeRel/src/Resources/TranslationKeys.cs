namespace LorbeRel.Resources;

/// <summary>
/// The keys of the app's translated texts; a member's name is its key.
/// </summary>
public enum TranslationKeys
{
    COUNTRIES,
    CITIES,
    SERVERS,
    ConnectDurationFiveMinutes,
    ConnectDurationFifteenMinutes,
    ConnectDurationThirtyMinutes,
    ConnectDurationOneHour,
    ConnectDurationOneDay,
    ConnectDurationIndefinitely,
    ListPlusX,
    NoData,
    UcTimeJustNow,
    UcTimeMinutesAgo,
    UcTimeHoursAgo,
    UcTimeDaysAgo,
    UcTimeWeeks,
    UcTimeMonthsAgo,
    UcTimeYears,
    TIPSANDTRICKS_READMORE,
    TIPSANDTRICKS_READLESS,
    PROMPT_UPDATE_DOWNLOAD,
    LeapOnboardingProgressStatusToDo,
    LeapOnboardingProgressStatusInProgress,
    LeapOnboardingProgressStatusCompleted,
    TitleGeneral,
    TitleConnection,
    TitleKillSwitch,
    DescriptionNotUnderstanding,
    TitleSplitTunneling,
    DescriptionSplitTunneling,
    TitlePrivacyAndTerms,
    TitlePrivacyPreferences,
    DescriptionCookiesPreferencesButton,
    AllFiles,
    SingleFile,
    PeerEditNameTitlePreffix,
    IncomingFilesView_IncomingTitle,
    FileTransferFinishedHeader,
    FileTransferFailedHeader
}
