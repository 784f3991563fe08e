// Stands in for the maker's UI abstractions (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.FeatureDisclaimer): a disclaimer button's accessible text, as a translation key.
using System;

namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions.FeatureDisclaimer
{
    public class FeatureDisclaimerButton
    {
        public FeatureDisclaimerButton(Enum altText)
        {
            AltText = altText;
        }

        public Enum AltText { get; }
    }
}
