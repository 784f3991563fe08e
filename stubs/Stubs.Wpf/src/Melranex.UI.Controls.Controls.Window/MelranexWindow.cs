// Stands in for the maker's UI controls library (Melranex.UI.Controls.Controls.Window.MelranexWindow): the app's window.
namespace Melranex.UI.Controls.Controls.Window
{
    public class MelranexWindow : System.Windows.Window
    {
        /// <summary>
        /// Centres the window on its owner after the owner moved.
        /// </summary>
        public void UpdateWindowLocation()
        {
            if (Owner == null)
            {
                return;
            }

            Left = Owner.Left + ((Owner.ActualWidth - ActualWidth) / 2);
            Top = Owner.Top + ((Owner.ActualHeight - ActualHeight) / 2);
        }
    }
}
