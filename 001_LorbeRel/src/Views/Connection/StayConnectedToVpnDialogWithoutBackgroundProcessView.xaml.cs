using System.Diagnostics.CodeAnalysis;
using Melranex.UI.Controls.Controls.Window.Dialog;

namespace LorbeRel.Views.Connection
{
    [SuppressMessage("Style", "CA1001:Types that own disposable fields should be disposable", Justification = "Hidden issue")]
    public partial class StayConnectedToVpnDialogWithoutBackgroundProcessView : Dialog
    {
    }
}
