// Stands in for Caliburn.Micro.ViewModelLocator (Caliburn.Micro's WPF platform part, not served): finds the
// view model of a view: the one already in its DataContext, else FooViewModel for FooView, with the view
// namespaces mapped to view-model namespaces through AddNamespaceMapping, taken from the container.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Caliburn.Micro
{
    public static class ViewModelLocator
    {
        private static readonly List<KeyValuePair<string, string>> NamespaceMappings = new List<KeyValuePair<string, string>>();

        public static void AddNamespaceMapping(string viewNamespace, string viewModelNamespace)
        {
            NamespaceMappings.Add(new KeyValuePair<string, string>(viewNamespace, viewModelNamespace));
        }

        public static object LocateForView(object view)
        {
            if (view is FrameworkElement element && element.DataContext != null)
            {
                return element.DataContext;
            }

            var viewType = view.GetType();
            var viewNamespace = viewType.Namespace ?? string.Empty;
            foreach (var mapping in NamespaceMappings.Where(m => viewNamespace == m.Key || viewNamespace.StartsWith(m.Key + ".")))
            {
                var name = mapping.Value + viewNamespace.Substring(mapping.Key.Length) + "." + viewType.Name + "Model";
                var modelType = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
                if (modelType != null)
                {
                    return IoC.GetInstance(modelType, null);
                }
            }

            return null;
        }
    }
}
