/*
 * Code-behind whose constructor only builds the view's XAML-defined content.
 */
namespace LorbeRel.Views.FileSharing
{
    public partial class FileSharingNewTransferView
    {
        public FileSharingNewTransferView()
        {
            InitializeComponent();
        }
    }
}
