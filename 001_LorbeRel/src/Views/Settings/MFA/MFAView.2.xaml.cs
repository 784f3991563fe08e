/*
 * User control whose constructor only loads its markup-declared layout.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Settings.MFA
{
    public partial class MFAView : UserControl
    {
        public MFAView()
        {
            InitializeComponent();
        }
    }
}
