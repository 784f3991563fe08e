namespace LorbeRel.Views.Settings
{
    using System.Windows.Controls;

    /// <summary>
    /// The app language settings item (registered by the settings module; the file was missing).
    /// </summary>
    public partial class AppLanguageView : UserControl
    {
        public AppLanguageView()
        {
            this.InitializeComponent();
        }
    }
}
