// Stands in for Microsoft.Xaml.Behaviors.Wpf (not served): a behavior typed to the element it attaches to.
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        public new T AssociatedObject => (T)base.AssociatedObject;
    }
}
