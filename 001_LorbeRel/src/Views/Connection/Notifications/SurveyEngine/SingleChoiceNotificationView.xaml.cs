/*
 * Code-behind for a survey notification view; the expression-bodied constructor only loads the
 * XAML-declared content.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Connection.Notifications.SurveyEngine;

/// <summary>
/// SingleChoiceNotificationView.xaml view.
/// </summary>
public partial class SingleChoiceNotificationView
{
    public SingleChoiceNotificationView() => InitializeComponent();
}
