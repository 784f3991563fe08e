// Stands in for the maker's UI abstractions (BrareVan.LorbeRel.Infrastructure.UI.Abstractions): a zone of the main window
// holding the views features added to it, in the order they came.
using System.Collections.ObjectModel;

namespace BrareVan.LorbeRel.Infrastructure.UI.Abstractions
{
    public class LayoutZone
    {
        public ObservableCollection<object> Views { get; } = new ObservableCollection<object>();

        public void AddView(object view)
        {
            Views.Add(view);
        }
    }
}
