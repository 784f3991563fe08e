/*
 * Defines a templated WPF control that only carries display data for a card: an icon type and
 * style, a text, a counter text and value, and a paused flag. Every value is a dependency
 * property, so a style, template or binding can set and read it. The class adds no logic of its
 * own beyond the property wrappers and the default style key.
 */
namespace LorbeRel.Views.DashboardOld.Controls;

using Nord.UI.Controls.Controls.Icons;
using System.Windows;
using System.Windows.Controls;

public class FeatureMetricCard : Control
{
    public static readonly DependencyProperty IconStyleProperty = DependencyProperty.Register("IconStyle", typeof(Style), typeof(FeatureMetricCard), new PropertyMetadata(null));
    public static readonly DependencyProperty CounterTextProperty = DependencyProperty.Register("CounterText", typeof(string), typeof(FeatureMetricCard), new PropertyMetadata(null));
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(FeatureMetricCard), new PropertyMetadata(null));
    /// <summary>
    /// This is the only default that is not null or false: a card with no IconType set reports
    /// IconTypes.ArrowDownload.
    /// </summary>
    public static readonly DependencyProperty IconTypeProperty = DependencyProperty.Register("IconType", typeof(IconTypes), typeof(FeatureMetricCard), new PropertyMetadata(IconTypes.ArrowDownload));
    /// <summary>
    /// Starts false, and the class never changes it, so it moves only through callers, bindings or
    /// styles.
    /// </summary>
    public static readonly DependencyProperty IsFeaturePausedProperty = DependencyProperty.Register("IsFeaturePaused", typeof(bool), typeof(FeatureMetricCard), new PropertyMetadata(false));
    public static readonly DependencyProperty CounterValueProperty = DependencyProperty.Register("CounterValue", typeof(string), typeof(FeatureMetricCard), new PropertyMetadata(null));

    public string CounterValue
    {
        get => (string)GetValue(CounterValueProperty);
        set => SetValue(CounterValueProperty, value);
    }

    public IconTypes IconType
    {
        get => (IconTypes)GetValue(IconTypeProperty);
        set => SetValue(IconTypeProperty, value);
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public string CounterText
    {
        get => (string)GetValue(CounterTextProperty);
        set => SetValue(CounterTextProperty, value);
    }

    public Style IconStyle
    {
        get => (Style)GetValue(IconStyleProperty);
        set => SetValue(IconStyleProperty, value);
    }

    public bool IsFeaturePaused
    {
        get => (bool)GetValue(IsFeaturePausedProperty);
        set => SetValue(IsFeaturePausedProperty, value);
    }

    static FeatureMetricCard()
    {
        // Points DefaultStyleKey at this type, so WPF looks for a theme style keyed by
        // typeof(FeatureMetricCard) to supply the template.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(FeatureMetricCard), new FrameworkPropertyMetadata(typeof(FeatureMetricCard)));
    }
}
