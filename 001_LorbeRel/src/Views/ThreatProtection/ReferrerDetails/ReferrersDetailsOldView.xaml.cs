/*
 * Code-behind for a XAML view; the constructor only loads its markup.
 */
namespace LorbeRel.Views.ThreatProtection.ReferrerDetails
{
    public partial class ReferrersDetailsOldView
    {
        public ReferrersDetailsOldView()
        {
            InitializeComponent();
        }
    }
}
