/*
 * Abstract base for DataTemplateSelector subclasses, offering them one shared, contentless
 * DataTemplate to return.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.NewViews.Meshnet.Controls
{
    public abstract class MeshnetBaseDataTemplateSelector : DataTemplateSelector
    {
        public static DataTemplate Empty { get; } = new DataTemplate();
    }
}
