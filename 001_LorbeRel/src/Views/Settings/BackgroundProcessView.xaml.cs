namespace LorbeRel.Views.Settings
{
    using System.Windows.Controls;

    /// <summary>
    /// The background process settings item (registered by the settings module; the file was missing).
    /// </summary>
    public partial class BackgroundProcessView : UserControl
    {
        public BackgroundProcessView()
        {
            this.InitializeComponent();
        }
    }
}
