/*
 * Code-behind for a WPF user control that adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.SecurityScore.Overview
{
    public partial class SecurityScoreHeaderView : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML; without it the control would render empty.
        /// </summary>
        public SecurityScoreHeaderView()
        {
            InitializeComponent();
        }
    }
}
