/*
 * Picks the WPF data template for a Meshnet connection state: SelectTemplate maps each
 * MeshnetConnectionType value to one of six template properties set from markup, and falls back to
 * the inherited Empty template otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Core.Meshnet;

namespace LorbeRel.NewViews.Meshnet.Controls
{
    public class MeshnetConnectionTypeDataTemplateSelector : MeshnetBaseDataTemplateSelector
    {
        public DataTemplate Outgoing { get; set; }

        public DataTemplate Incoming { get; set; }

        public DataTemplate InOutDisabled { get; set; }

        public DataTemplate InOutEnabled { get; set; }

        public DataTemplate Waiting { get; set; }

        public DataTemplate Offline { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Null or any item that is not a MeshnetConnectionType fails this pattern test, so
            // values of other enums never reach the switch.
            if (!(item is MeshnetConnectionType type))
            {
                return Empty;
            }

            switch (type)
            {
                case MeshnetConnectionType.Offline:
                    return Offline;
                case MeshnetConnectionType.InOutEnabled:
                    return InOutEnabled;
                // ReceiveOnly maps to Incoming and SendOnly to Outgoing; a template property left
                // unset is null, and that null is what gets returned.
                case MeshnetConnectionType.ReceiveOnly:
                    return Incoming;
                case MeshnetConnectionType.SendOnly:
                    return Outgoing;
                case MeshnetConnectionType.InOutDisabled:
                    return InOutDisabled;
                case MeshnetConnectionType.Waiting:
                    return Waiting;
            }

            return Empty;
        }
    }
}
