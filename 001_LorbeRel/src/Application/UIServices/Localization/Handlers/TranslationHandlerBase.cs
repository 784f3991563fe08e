using System;
using System.Windows;
using System.Windows.Markup;
using BrareVan.UI.Localization;
using BrareVan.UI.Localization.Extensions;

namespace LorbeRel.Application.UIServices.Localization.Handlers;

/// <summary>
/// Refreshes a translated target when the language changes; listens weakly, so it lives as long as
/// the binding that holds it.
/// </summary>
public abstract class TranslationHandlerBase : IWeakEventListener
{
    protected TranslationHandlerBase(IProvideValueTarget target)
    {
        Target = target;
        LanguageChangedEventManager.AddListener(TranslationManagerProvider.GetSingletonManager(), this);
    }

    protected IProvideValueTarget Target { get; }

    public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
    {
        OnLanguageChanged();
        return true;
    }

    protected abstract void OnLanguageChanged();
}
