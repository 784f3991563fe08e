// Stands in for Microsoft.Xaml.Behaviors.Wpf (not served): an action a trigger runs.
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    public abstract class TriggerAction : DependencyObject
    {
        protected abstract void Invoke(object parameter);
    }
}
