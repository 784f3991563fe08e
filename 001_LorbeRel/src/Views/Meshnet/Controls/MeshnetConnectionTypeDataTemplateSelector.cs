/*
 * Maps a MeshnetConnectionType value to one of six templates, each settable from XAML through its
 * property, and falls back to the shared Empty template for anything else.
 */
using LorbeRel.Core.Meshnet;
using System.Windows;

namespace LorbeRel.Views.Meshnet.Controls;

public class MeshnetConnectionTypeDataTemplateSelector : MeshnetBaseDataTemplateSelector
{
    /// <summary>
    /// Each template starts as a blank instance, so an unset property never returns null.
    /// </summary>
    public DataTemplate Outgoing { get; set; } = new DataTemplate();
    public DataTemplate Incoming { get; set; } = new DataTemplate();
    public DataTemplate InOutDisabled { get; set; } = new DataTemplate();
    public DataTemplate InOutEnabled { get; set; } = new DataTemplate();
    public DataTemplate Waiting { get; set; } = new DataTemplate();
    public DataTemplate Offline { get; set; } = new DataTemplate();

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // ReceiveOnly maps to Incoming and SendOnly to Outgoing; a null item, an item of another
        // type, or an undefined numeric value of the enum gets Empty.
        return item is MeshnetConnectionType trafficRoutingType ? trafficRoutingType switch
        {
            MeshnetConnectionType.Offline => Offline,
            MeshnetConnectionType.InOutEnabled => InOutEnabled,
            MeshnetConnectionType.ReceiveOnly => Incoming,
            MeshnetConnectionType.SendOnly => Outgoing,
            MeshnetConnectionType.InOutDisabled => InOutDisabled,
            MeshnetConnectionType.Waiting => Waiting,
            _ => Empty,
        } : Empty;
    }
}
