// Stands in for Caliburn.Micro.ViewLocator (Caliburn.Micro's WPF platform part, not served): finds FooView
// for FooViewModel (and Views for ViewModels in the namespace), creates it through the container and loads
// its XAML.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro
{
    public static class ViewLocator
    {
        public static UIElement LocateForModel(object model, DependencyObject displayLocation, object context)
        {
            if (model is IViewAware viewAware && viewAware.GetView(context) is UIElement cached)
            {
                return cached;
            }

            return LocateForModelType(model.GetType(), displayLocation, context);
        }

        public static UIElement LocateForModelType(Type modelType, DependencyObject displayLocation, object context)
        {
            var viewTypeName = modelType.FullName.Replace("ViewModel", "View");
            var viewType = modelType.Assembly.GetType(viewTypeName)
                           ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(viewTypeName)).FirstOrDefault(t => t != null);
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
