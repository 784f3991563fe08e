/*
 * Chooses the template for a Meshnet traffic routing direction, mapping four
 * MeshnetTrafficRoutingType values to four template properties and falling back to the inherited
 * Empty template for other items or values.
 */
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Core.Meshnet;

namespace LorbeRel.NewViews.Meshnet.Controls
{
    public class MeshnetTrafficRoutingDataTemplateSelector : MeshnetBaseDataTemplateSelector
    {
        /// <summary>
        /// Each template starts as a new blank DataTemplate, so a value whose template the markup
        /// does not set still yields a non-null template.
        /// </summary>
        public DataTemplate InOutEnabled { get; set; } = new DataTemplate();

        public DataTemplate InOutDisabled { get; set; } = new DataTemplate();

        public DataTemplate Incoming { get; set; } = new DataTemplate();

        public DataTemplate Outgoing { get; set; } = new DataTemplate();

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(item is MeshnetTrafficRoutingType type))
            {
                return Empty;
            }

            switch (type)
            {
                case MeshnetTrafficRoutingType.InOutEnabled:
                    return InOutEnabled;
                case MeshnetTrafficRoutingType.ReceiveOnly:
                    return Incoming;
                case MeshnetTrafficRoutingType.SendOnly:
                    return Outgoing;
                case MeshnetTrafficRoutingType.InOutDisabled:
                    return InOutDisabled;
            }

            return Empty;
        }
    }
}
