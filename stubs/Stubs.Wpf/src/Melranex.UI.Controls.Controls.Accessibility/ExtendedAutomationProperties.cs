// Stands in for the maker's UI controls library (Melranex.UI.Controls): attached automation properties for a custom localized type name.
using System.Windows;

namespace Melranex.UI.Controls.Controls.Accessibility
{
    public static class ExtendedAutomationProperties
    {
        public static readonly DependencyProperty CustomLocalizedTypeNameProperty =
            DependencyProperty.RegisterAttached("CustomLocalizedTypeName", typeof(string), typeof(ExtendedAutomationProperties), new PropertyMetadata(null));

        public static readonly DependencyProperty CustomLocalizedTypePositionProperty =
            DependencyProperty.RegisterAttached("CustomLocalizedTypePosition", typeof(NarratedTypePosition), typeof(ExtendedAutomationProperties), new PropertyMetadata(NarratedTypePosition.AfterName));

        public static string GetCustomLocalizedTypeName(DependencyObject element) => (string)element.GetValue(CustomLocalizedTypeNameProperty);

        public static void SetCustomLocalizedTypeName(DependencyObject element, string value) => element.SetValue(CustomLocalizedTypeNameProperty, value);

        public static NarratedTypePosition GetCustomLocalizedTypePosition(DependencyObject element) => (NarratedTypePosition)element.GetValue(CustomLocalizedTypePositionProperty);

        public static void SetCustomLocalizedTypePosition(DependencyObject element, NarratedTypePosition value) => element.SetValue(CustomLocalizedTypePositionProperty, value);

        /// <summary>
        /// The custom type name where one is set, else the fallback.
        /// </summary>
        public static string GetCustomLocalizedTypeNameWithFallback(DependencyObject element, string fallback)
        {
            var name = GetCustomLocalizedTypeName(element);
            return string.IsNullOrEmpty(name) ? fallback : name;
        }
    }
}
