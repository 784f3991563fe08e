// Stands in for Microsoft.Xaml.Behaviors.Wpf (not served): a trigger fired by the named event of its element.
namespace Microsoft.Xaml.Behaviors
{
    public class EventTrigger : TriggerBase
    {
        public EventTrigger()
        {
        }

        public EventTrigger(string eventName)
        {
            EventName = eventName;
        }

        public string EventName { get; set; } = "Loaded";
    }
}
