// Stands in for Caliburn.Micro.ViewLocator (Caliburn.Micro's WPF platform part, not served): finds FooView
// for FooViewModel (and Views for ViewModels in the namespace, or the view namespace AddNamespaceMapping
// names, with a ViewModels namespace below it read as Views), creates it through the container and loads
// its XAML. LocateForModel is a Func the app may wrap.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro
{
    public static class ViewLocator
    {
        private static readonly List<KeyValuePair<string, string>> NamespaceMappings = new List<KeyValuePair<string, string>>();

        public static Func<object, DependencyObject, object, UIElement> LocateForModel = (model, displayLocation, context) =>
        {
            // A window the model is shown in is not reused as its view elsewhere (a content control can't hold a window), as in Caliburn.
            if (model is IViewAware viewAware && viewAware.GetView(context) is UIElement cached && !(cached is Window))
            {
                return cached;
            }

            return LocateForModelType(model.GetType(), displayLocation, context);
        };

        /// <summary>Views of the view models in <paramref name="viewModelNamespace"/> (and below) are in <paramref name="viewNamespace"/>.</summary>
        public static void AddNamespaceMapping(string viewModelNamespace, string viewNamespace)
        {
            NamespaceMappings.Add(new KeyValuePair<string, string>(viewModelNamespace, viewNamespace));
        }

        public static Type LocateTypeForModelType(Type modelType, DependencyObject displayLocation, object context)
        {
            var modelNamespace = modelType.Namespace ?? string.Empty;
            var viewName = modelType.Name.Replace("ViewModel", "View");
            var candidates = NamespaceMappings
                .Where(m => modelNamespace == m.Key || modelNamespace.StartsWith(m.Key + "."))
                .Select(m => m.Value + modelNamespace.Substring(m.Key.Length) + "." + viewName)
                .SelectMany(name => new[] { name, name.Replace(".ViewModels.", ".Views.") })
                .Append(modelType.FullName.Replace("ViewModel", "View"));

            return candidates
                .Select(name => modelType.Assembly.GetType(name)
                                ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null))
                .FirstOrDefault(t => t != null);
        }

        public static UIElement LocateForModelType(Type modelType, DependencyObject displayLocation, object context)
        {
            var viewType = LocateTypeForModelType(modelType, displayLocation, context);
            if (viewType == null)
            {
                return new TextBlock { Text = $"Cannot find view for {modelType}." };
            }

            var view = (UIElement)(TryGetInstance(viewType) ?? Activator.CreateInstance(viewType));
            InitializeComponent(view);

            return view;
        }

        /// <summary>
        /// Loads the view's XAML; a view whose constructor does not call InitializeComponent still gets its content.
        /// </summary>
        public static void InitializeComponent(object element)
        {
            element.GetType().GetMethod("InitializeComponent", Type.EmptyTypes)?.Invoke(element, null);
        }

        private static object TryGetInstance(Type viewType)
        {
            try
            {
                return IoC.GetInstance(viewType, null);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
