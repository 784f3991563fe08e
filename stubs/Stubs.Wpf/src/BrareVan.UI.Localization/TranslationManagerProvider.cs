// Stands in for the maker's localization library (BrareVan.UI.Localization): the one translation manager of the process.
namespace BrareVan.UI.Localization
{
    public static class TranslationManagerProvider
    {
        private static readonly TranslationManager Manager = new();

        public static TranslationManager GetSingletonManager() => Manager;
    }
}
