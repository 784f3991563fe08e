/*
 * Wraps Caliburn.Micro's view lookup so that elements marked with ViewScope.UseOrigin get their
 * view through an enclosing ViewScope's Origin instead of the default locator. UseViewScope has to
 * run before views are resolved, and each call wraps whatever delegate is current at the time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Melranex.UI.Controls.Extensions;

namespace LorbeRel.Configuration.Extensions.View;

internal static class ViewLocatorExtensions
{
    public static void UseViewScope()
    {
        // The previous delegate is captured so that unmarked elements keep their earlier lookup
        // behaviour.
        var fallback = ViewLocator.LocateForModel;

        ViewLocator.LocateForModel = (viewModel, container, context) =>
        {
            if (container is null || !ViewScope.GetUseOrigin(container))
            {
                return fallback(viewModel, container, context);
            }

            var viewScope = container.FindParent<ViewScope>();
            return OriginView(viewModel, container, viewScope?.Origin);
        };
    }

    private static UIElement OriginView(object model, DependencyObject displayLocation, object? origin)
    {
        // An IViewAware model that already holds a view for this origin reuses it. Otherwise a new
        // view is located by type, created, initialised and, when an origin exists, bound with the
        // origin as its context.
        if (origin is not null && model is IViewAware aware && aware.GetView(origin) is UIElement view)
        {
            return view;
        }

        var viewType = ViewLocator.LocateTypeForModelType(model.GetType(), displayLocation, null);
        // If no view type is found, a TextBlock naming the model type is shown in its place.
        UIElement element = viewType is not null
            ? (UIElement)Activator.CreateInstance(viewType)!
            : new TextBlock { Text = $"Can't locate view for type {model.GetType()}" };

        ViewLocator.InitializeComponent(element);

        if (origin is not null)
        {
            ViewModelBinder.Bind(model, element, origin);
        }

        return element;
    }
}
