namespace LorbeRel.Resources
{
    /// <summary>
    /// The keys of the app's translated texts; the translation system looks each up by its name.
    /// </summary>
    public enum TranslationKeys
    {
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
        DescriptionCookiesPreferencesButton
    }
}
