using System.Collections.Generic;
using BrareVan.UI.Localization;
using LorbeRel.Core.Models.Localization;
using LorbeRel.Views.LeapOnboarding.ProgressBar;
using Xunit;

namespace LorbeRel.Tests.App;

public class TranslationTests
{
    [Fact]
    public void AnEnumValueIsTranslatedByTheKeyItsAttributeNames()
    {
        TranslationManagerProvider.GetSingletonManager().SetLanguage("test", new Dictionary<string, string> { ["LeapOnboardingProgressStatusToDo"] = "To do" });

        Assert.Equal("To do", StepProgressState.ToDo.GetTranslation());
    }
}
