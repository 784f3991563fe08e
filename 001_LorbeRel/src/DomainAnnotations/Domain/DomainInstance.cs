using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.DomainAnnotations.Domain;

/// <summary>
/// Attaches a domain object (e.g. a CountryListGroup) to an element; on an ItemsControl the domain object becomes its item,
/// so it shows there.
/// </summary>
public static class DomainInstance
{
    public static readonly DependencyProperty DomainProperty = DependencyProperty.RegisterAttached(
        "Domain", typeof(object), typeof(DomainInstance), new PropertyMetadata(null, OnDomainChanged));

    public static object GetDomain(DependencyObject element) => element.GetValue(DomainProperty);

    public static void SetDomain(DependencyObject element, object value) => element.SetValue(DomainProperty, value);

    private static void OnDomainChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
    {
        if (element is not ItemsControl itemsControl)
        {
            return;
        }

        if (e.OldValue != null)
        {
            itemsControl.Items.Remove(e.OldValue);
        }

        if (e.NewValue != null)
        {
            itemsControl.Items.Add(e.NewValue);
        }
    }
}
