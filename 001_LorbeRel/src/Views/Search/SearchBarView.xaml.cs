/*
 * User control whose only code loads its markup-declared content.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Search
{
    public partial class SearchBarView : UserControl
    {
        public SearchBarView()
        {
            InitializeComponent();
        }
    }
}
