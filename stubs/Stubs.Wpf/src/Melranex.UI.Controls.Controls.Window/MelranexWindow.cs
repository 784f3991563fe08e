// Stands in for the maker's UI controls library (Melranex.UI.Controls): the base window of the app's windows; owned windows follow their owner.
using System.Windows;

namespace Melranex.UI.Controls.Controls.Window
{
    public class MelranexWindow : System.Windows.Window
    {
        /// <summary>
        /// Centres the window on its owner again (called when the owner moves).
        /// </summary>
        public virtual void UpdateWindowLocation()
        {
            if (Owner == null || WindowState != WindowState.Normal)
            {
                return;
            }

            Left = Owner.Left + (Owner.ActualWidth - ActualWidth) / 2;
            Top = Owner.Top + (Owner.ActualHeight - ActualHeight) / 2;
        }
    }
}
