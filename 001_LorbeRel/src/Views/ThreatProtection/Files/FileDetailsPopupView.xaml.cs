/*
 * Code-behind for a XAML view; the constructor only loads its markup.
 */
namespace LorbeRel.Views.ThreatProtection.Files
{
    public partial class FileDetailsPopupView
    {
        public FileDetailsPopupView()
        {
            InitializeComponent();
        }
    }
}
