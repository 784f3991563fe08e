// Stands in for the maker's localization library (BrareVan.UI.Localization.Extensions): a weak event manager for TranslationManager.LanguageChanged.
using System;
using System.Windows;
using BrareVan.UI.Localization;

namespace BrareVan.UI.Localization.Extensions
{
    public class LanguageChangedEventManager : WeakEventManager
    {
        public static void AddListener(TranslationManager source, IWeakEventListener listener)
        {
            CurrentManager.ProtectedAddListener(source, listener);
        }

        public static void RemoveListener(TranslationManager source, IWeakEventListener listener)
        {
            CurrentManager.ProtectedRemoveListener(source, listener);
        }

        private static LanguageChangedEventManager CurrentManager
        {
            get
            {
                var manager = (LanguageChangedEventManager?)GetCurrentManager(typeof(LanguageChangedEventManager));
                if (manager == null)
                {
                    manager = new LanguageChangedEventManager();
                    SetCurrentManager(typeof(LanguageChangedEventManager), manager);
                }

                return manager;
            }
        }

        protected override void StartListening(object source) => ((TranslationManager)source).LanguageChanged += OnLanguageChanged;

        protected override void StopListening(object source) => ((TranslationManager)source).LanguageChanged -= OnLanguageChanged;

        private void OnLanguageChanged(object? sender, EventArgs e) => DeliverEvent(sender, e);
    }
}
