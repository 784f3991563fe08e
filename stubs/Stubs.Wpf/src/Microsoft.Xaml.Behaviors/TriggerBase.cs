// Stands in for Microsoft.Xaml.Behaviors.Wpf (not served): a trigger with the actions it runs.
using System.Collections.Generic;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    public abstract class TriggerBase : DependencyObject
    {
        public IList<TriggerAction> Actions { get; } = new List<TriggerAction>();
    }
}
