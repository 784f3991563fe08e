/*
 * Code-behind for a Dialog-based popup whose constructor only loads its XAML content, and CA1001
 * is suppressed instead of implementing IDisposable.
 */
using System.Diagnostics.CodeAnalysis;
using Melranex.UI.Controls.Controls.Window.Dialog;

namespace LorbeRel.Views.DarkWebMonitor.Popups
{
    [SuppressMessage("Style", "CA1001:Types that own disposable fields should be disposable", Justification = "Hidden issue")]
    public partial class AddEmailView : Dialog
    {
        public AddEmailView()
        {
            InitializeComponent();
        }
    }
}
