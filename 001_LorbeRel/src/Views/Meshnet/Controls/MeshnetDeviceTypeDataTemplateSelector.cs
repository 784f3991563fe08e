/*
 * Picks a per-platform template for a MeshnetDeviceType value; each platform template is settable
 * from XAML and starts as a blank template.
 */
using LorbeRel.Core.Meshnet;
using System.Windows;

namespace LorbeRel.Views.Meshnet.Controls;

public class MeshnetDeviceTypeDataTemplateSelector : MeshnetBaseDataTemplateSelector
{
    public DataTemplate Windows { get; set; } = new DataTemplate();
    public DataTemplate MacOs { get; set; } = new DataTemplate();
    public DataTemplate Linux { get; set; } = new DataTemplate();
    public DataTemplate Android { get; set; } = new DataTemplate();
    public DataTemplate Ios { get; set; } = new DataTemplate();
    public DataTemplate Unknown { get; set; } = new DataTemplate();

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // Unknown has its own template, so only null, items of other types and undefined numeric
        // values of the enum fall through to the shared Empty.
        return item is MeshnetDeviceType meshnetDeviceType ? meshnetDeviceType switch
        {
            MeshnetDeviceType.Unknown => Unknown,
            MeshnetDeviceType.Windows => Windows,
            MeshnetDeviceType.MacOs => MacOs,
            MeshnetDeviceType.Android => Android,
            MeshnetDeviceType.Ios => Ios,
            MeshnetDeviceType.Linux => Linux,
            _ => Empty,
        } : Empty;
    }
}
