/*
 * An ActionBar subtype that adds a TitleSuffix string property, null by default. The static
 * constructor registers it and keys the default style to this type, so a dedicated style applies.
 */
using System.Windows;
using Melranex.UI.Controls.Controls.Bars;

namespace LorbeRel.Views.Meshnet.Controls
{
    public class MeshnetMainWindowActionBar : ActionBar
    {
        public static readonly DependencyProperty TitleSuffixProperty;

        static MeshnetMainWindowActionBar()
        {
            TitleSuffixProperty = DependencyProperty.Register(nameof(TitleSuffix), typeof(string), typeof(MeshnetMainWindowActionBar), new PropertyMetadata());
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MeshnetMainWindowActionBar), new FrameworkPropertyMetadata(typeof(MeshnetMainWindowActionBar)));
        }

        public string TitleSuffix
        {
            get => (string)GetValue(TitleSuffixProperty);
            set => SetValue(TitleSuffixProperty, value);
        }
    }
}
