/*
 * Code-behind for a survey notification view; the base type and content come from XAML, and the
 * constructor loads them.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Connection.Notifications.SurveyEngine;

/// <summary>
/// OpenTextNotificationView.xaml view.
/// </summary>
public partial class OpenTextNotificationView
{
    public OpenTextNotificationView()
    {
        this.InitializeComponent();
    }
}
