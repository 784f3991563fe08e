// Stands in for the maker's UI abstractions (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.FeatureDisclaimer): an alternate text, a format whose placeholders the translation keys' texts fill in order.
using System;
using System.Collections.Generic;

namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions.FeatureDisclaimer
{
    public class FeatureDisclaimerAltText
    {
        public FeatureDisclaimerAltText(string format, params Enum[] translationKeys)
        {
            Format = format;
            TranslationKeys = translationKeys;
        }

        public string Format { get; }

        public IReadOnlyList<Enum> TranslationKeys { get; }
    }
}
