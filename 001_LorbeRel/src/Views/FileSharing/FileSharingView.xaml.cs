/*
 * Code-behind whose constructor only builds the view's XAML-defined content.
 */
namespace LorbeRel.Views.FileSharing
{
    public partial class FileSharingView
    {
        public FileSharingView()
        {
            InitializeComponent();
        }
    }
}
