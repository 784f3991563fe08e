using System.ComponentModel;
using System.Windows.Markup;
using BrareVan.UI.Localization;

namespace LorbeRel.Application.UIServices.Localization.Handlers;

/// <summary>
/// The text of one key in the current language; tells its binding when the language changes.
/// </summary>
public class StringTranslationHandler : TranslationHandlerBase, INotifyPropertyChanged
{
    private readonly string _key;

    public StringTranslationHandler(IProvideValueTarget target, string key)
        : base(target)
    {
        _key = key;
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    public string Value => TranslationManagerProvider.GetSingletonManager().Translate(_key);

    protected override void OnLanguageChanged() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
}
