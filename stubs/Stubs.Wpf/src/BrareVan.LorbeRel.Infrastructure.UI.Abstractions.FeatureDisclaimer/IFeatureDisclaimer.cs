// Stands in for the maker's UI abstractions (BrareVan.LorbeRel.Infrastructure.UI.Abstractions.FeatureDisclaimer): a feature disclaimer's texts, as translation keys.
using System;

namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions.FeatureDisclaimer
{
    public interface IFeatureDisclaimer
    {
        FeatureDisclaimerAltText AltText { get; }

        Enum DescriptionText { get; }

        FeatureDisclaimerButton PrimaryButton { get; }
    }
}
