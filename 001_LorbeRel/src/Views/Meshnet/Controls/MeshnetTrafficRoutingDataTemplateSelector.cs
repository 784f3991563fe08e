/*
 * Chooses among four templates for a MeshnetTrafficRoutingType value, each settable from XAML and
 * starting as a blank template.
 */
using LorbeRel.Core.Meshnet;
using System.Windows;

namespace LorbeRel.Views.Meshnet.Controls;

public class MeshnetTrafficRoutingDataTemplateSelector : MeshnetBaseDataTemplateSelector
{
    public DataTemplate InOutEnabled { get; set; } = new DataTemplate();
    public DataTemplate InOutDisabled { get; set; } = new DataTemplate();
    public DataTemplate Incoming { get; set; } = new DataTemplate();
    public DataTemplate Outgoing { get; set; } = new DataTemplate();

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // ReceiveOnly is shown with Incoming and SendOnly with Outgoing; an item of another type,
        // null or an undefined enum value gets the base class's Empty.
        return item is MeshnetTrafficRoutingType trafficRoutingType ? trafficRoutingType switch
        {
            MeshnetTrafficRoutingType.InOutEnabled => InOutEnabled,
            MeshnetTrafficRoutingType.ReceiveOnly => Incoming,
            MeshnetTrafficRoutingType.SendOnly => Outgoing,
            MeshnetTrafficRoutingType.InOutDisabled => InOutDisabled,
            _ => Empty,
        } : Empty;
    }
}
