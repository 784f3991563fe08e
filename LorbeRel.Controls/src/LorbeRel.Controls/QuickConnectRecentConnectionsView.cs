// The LorbeRel controls library (LorbeRel.Controls assembly): the host of the recent connections under quick connect (plain content control).
using System.Windows.Controls;

namespace LorbeRel.Controls
{
    public class QuickConnectRecentConnectionsView : ContentControl
    {
    }
}
