// Stands in for Caliburn.Micro.Parser (Caliburn.Micro's WPF platform part, not served): parses a message string
// ("[Event Click] = [Action Save()]; ..." or the short "Save") into event triggers holding one action message each.
// The short form uses the Click event.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using Microsoft.Xaml.Behaviors;
using EventTrigger = Microsoft.Xaml.Behaviors.EventTrigger;
using TriggerBase = Microsoft.Xaml.Behaviors.TriggerBase;

namespace Caliburn.Micro
{
    public static class Parser
    {
        private static readonly Regex LongForm =
            new Regex(@"^\[\s*Event\s+(\w+)\s*\]\s*=\s*\[\s*Action\s+(\w+)", RegexOptions.IgnoreCase);

        public static IEnumerable<TriggerBase> Parse(DependencyObject target, string text)
        {
            var triggers = new List<TriggerBase>();
            if (string.IsNullOrWhiteSpace(text))
            {
                return triggers;
            }

            foreach (var part in text.Split(';'))
            {
                var message = part.Trim();
                if (message.Length == 0)
                {
                    continue;
                }

                var match = LongForm.Match(message);
                var trigger = new EventTrigger(match.Success ? match.Groups[1].Value : "Click");
                var method = match.Success ? match.Groups[2].Value : message.Split('(')[0].Trim();
                trigger.Actions.Add(new ActionMessage { MethodName = method, AssociatedObject = target as FrameworkElement });
                triggers.Add(trigger);
            }

            return triggers;
        }
    }
}
