// Stands in for the maker's localization library (BrareVan.UI.Localization): holds the texts of the current language and tells listeners when it changes.
using System;
using System.Collections.Generic;

namespace BrareVan.UI.Localization
{
    public class TranslationManager
    {
        private IReadOnlyDictionary<string, string> _texts = new Dictionary<string, string>();

        public event EventHandler? LanguageChanged;

        public string CurrentLanguage { get; private set; } = string.Empty;

        /// <summary>Sets the language and its texts (key to text), then raises LanguageChanged.</summary>
        public void SetLanguage(string language, IReadOnlyDictionary<string, string> texts)
        {
            CurrentLanguage = language;
            _texts = texts;
            LanguageChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The text of the key in the current language; the key itself when the language has none.</summary>
        public string Translate(string? key)
        {
            if (key == null)
            {
                return string.Empty;
            }

            return _texts.TryGetValue(key, out var text) ? text : key;
        }
    }
}
