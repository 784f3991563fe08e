/*
 * Code-behind for a survey notification view; the base type and content come from XAML, and the
 * constructor loads them.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Connection.Notifications.SurveyEngine;

/// <summary>
/// MultiChoiceNotificationView.xaml view.
/// </summary>
public partial class MultiChoiceNotificationView
{
    public MultiChoiceNotificationView()
    {
        InitializeComponent();
    }
}
