/*
 * A lookless WPF control holding one bindable string, Text, drawn by a template from its
 * type-keyed default style.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard.Controls;

public class BenefitItem : Control
{
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
        nameof(Text),
        typeof(string),
        typeof(BenefitItem),
        new PropertyMetadata(null));

    static BenefitItem()
    {
        // Without this, the Control base style would be used instead.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(BenefitItem), new FrameworkPropertyMetadata(typeof(BenefitItem)));
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }
}
