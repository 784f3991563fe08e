// Stands in for Caliburn.Micro.ActionMessage (Caliburn.Micro's WPF platform part, not served): a trigger action
// that calls the public method of its name on the DataContext of the element it is attached to (or invoked with).
using System.Windows;
using TriggerAction = Microsoft.Xaml.Behaviors.TriggerAction;
using Microsoft.Xaml.Behaviors;

namespace Caliburn.Micro
{
    public class ActionMessage : TriggerAction
    {
        public string MethodName { get; set; }

        public FrameworkElement AssociatedObject { get; set; }

        protected override void Invoke(object parameter)
        {
            var target = (AssociatedObject ?? parameter as FrameworkElement)?.DataContext;
            target?.GetType().GetMethod(MethodName, System.Type.EmptyTypes)?.Invoke(target, null);
        }
    }
}
