/*
 * Shared base for the meshnet template selectors, supplying one common fallback template.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Meshnet.Controls;

public abstract class MeshnetBaseDataTemplateSelector : DataTemplateSelector
{
    protected static DataTemplate Empty { get; } = new DataTemplate();
}
