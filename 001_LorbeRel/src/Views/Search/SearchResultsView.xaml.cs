/*
 * Loads its markup, then keeps the servers list scrolled so the item just selected, by the user or
 * by code, stays visible.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Search
{
    public partial class SearchResultsView : UserControl
    {
        public SearchResultsView()
        {
            InitializeComponent();
        }

        private void ServersListView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ServersListView.ScrollIntoView(ServersListView.SelectedItem);
        }
    }
}
