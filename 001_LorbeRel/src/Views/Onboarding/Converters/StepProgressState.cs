/*
 * Lists three step progress states, each carrying a TranslationKey attribute that ties it to a
 * resources entry.
 */
using LorbeRel.Core.Attributes;
using LorbeRel.Resources;

namespace LorbeRel.Views.Onboarding.Converters;

public enum StepProgressState
{
    [TranslationKey(TranslationKeys.TIPSANDTRICKS_READMORE)]
    ToDo,
    [TranslationKey(TranslationKeys.PROMPT_UPDATE_DOWNLOAD)]
    InProgress,
    [TranslationKey(TranslationKeys.TIPSANDTRICKS_READLESS)]
    Completed
}
