/*
 * A template selector that returns one fixed template, set in markup, for every item, and falls
 * back to the default selection only when that template is unset.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Onboarding.Controls
{
    internal sealed class PopupContentTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DirectContentTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
            => DirectContentTemplate ?? base.SelectTemplate(item, container);
    }
}
