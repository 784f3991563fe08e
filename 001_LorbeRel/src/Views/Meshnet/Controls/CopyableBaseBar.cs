/*
 * A BaseBar subtype that adds a TitleSuffix string property, null by default. The static
 * constructor registers it and keys the default style to this type, so its own style replaces
 * BaseBar's.
 */
using Melranex.UI.Controls.Controls.Bars;
using System.Windows;

namespace LorbeRel.Views.Meshnet.Controls
{
    public class CopyableBaseBar : BaseBar
    {
        public static readonly DependencyProperty TitleSuffixProperty;

        static CopyableBaseBar()
        {
            TitleSuffixProperty = DependencyProperty.Register(nameof(TitleSuffix), typeof(string), typeof(CopyableBaseBar), new PropertyMetadata());
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CopyableBaseBar), new FrameworkPropertyMetadata(typeof(CopyableBaseBar)));
        }

        public string TitleSuffix
        {
            get => (string)GetValue(TitleSuffixProperty);
            set => SetValue(TitleSuffixProperty, value);
        }
    }
}
