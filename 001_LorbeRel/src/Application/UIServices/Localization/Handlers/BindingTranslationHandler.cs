using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace LorbeRel.Application.UIServices.Localization.Handlers;

/// <summary>
/// Runs the target's translating binding again when the language changes.
/// </summary>
public class BindingTranslationHandler : TranslationHandlerBase
{
    public BindingTranslationHandler(IProvideValueTarget target)
        : base(target)
    {
    }

    protected override void OnLanguageChanged()
    {
        // Only a dependency property target has a binding to refresh. Other targets, or a property
        // with no binding, are left alone.
        if (Target.TargetObject is DependencyObject targetObject && Target.TargetProperty is DependencyProperty targetProperty)
        {
            BindingOperations.GetBindingExpression(targetObject, targetProperty)?.UpdateTarget();
        }
    }
}
