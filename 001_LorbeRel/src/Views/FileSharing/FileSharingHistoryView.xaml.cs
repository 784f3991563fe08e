/*
 * Code-behind whose constructor only loads the view's XAML-generated markup.
 */
namespace LorbeRel.Views.FileSharing
{
    public partial class FileSharingHistoryView
    {
        public FileSharingHistoryView()
        {
            InitializeComponent();
        }
    }
}
