/*
 * Builds display text for a MultiBinding from a translation key or a plain string, and can fill
 * format placeholders from the remaining bound values. The constructor subscribes the instance as
 * a weak listener to the shared translation manager's language change. Each change raises
 * LanguageVersion and its PropertyChanged, so a binding that also reads LanguageVersion runs
 * Convert again and picks up the new language. Convert does not read LanguageVersion itself.
 */
using BrareVan.UI.Localization;
using BrareVan.UI.Localization.Extensions;
using LorbeRel.Resources;
using LorbeRel.Shared;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace LorbeRel.Views.Servers.ServerList.Converters;

public class TranslationKeyConverter : IMultiValueConverter, INotifyPropertyChanged, IWeakEventListener
{
    private int _languageVersion;

    public TranslationKeyConverter()
    {
        // The weak event manager keeps the subscription without the manager holding this converter
        // alive.
        LanguageChangedEventManager.AddListener(TranslationManagerProvider.GetSingletonManager(), this);
    }

    // ReSharper disable once EventNeverSubscribedTo.Global - binding event
    public event PropertyChangedEventHandler? PropertyChanged;

    public int LanguageVersion
    {
        get
        {
            return _languageVersion;
        }

        private set
        {
            _languageVersion = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LanguageVersion)));
        }
    }

    /// <summary>
    /// An empty or null values array returns an empty string.
    /// </summary>
    public object Convert(object[] values, Type targetType, object? parameter, CultureInfo culture)
    {
        if (values == null || values.Length == 0)
        {
            return string.Empty;
        }

        // Only the first value is the format text; a TranslationKeys value is translated, a string
        // is used as is, and anything else becomes empty.
        var text = values.First() switch
        {
            TranslationKeys key => Translate(key),
            string str => str,
            _ => string.Empty
        };

        // Blank text or a lone value skips formatting, so text holding braces is returned
        // untouched.
        if (text.IsNullOrWhiteSpace() || values.Length == 1)
        {
            return text;
        }

        // Later values are format arguments; keys among them are translated first. For example, if
        // the first key translates to "{0} of {1}" and the rest are 3 and 10, the result is "3 of
        // 10".
        var formatValues = values.Skip(1)
            .Select(value =>
            {
                if (value is not TranslationKeys key)
                {
                    return value;
                }

                return Translate(key);
            }).ToArray();

        return string.Format(culture, text, formatValues);
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Only language change events are handled; other managers get false.
    /// </summary>
    public bool ReceiveWeakEvent(Type managerType, object? sender, System.EventArgs e)
    {
        if (managerType != typeof(LanguageChangedEventManager))
        {
            return false;
        }

        LanguageVersion++;

        return true;
    }

    private static string Translate(TranslationKeys key)
    {
        return key.GetEnumValue();
    }
}
