using System.Windows;
using System.Windows.Controls;
using LorbeRel.Application.Commands;
using LorbeRel.Application.ViewModels.Connection.Notifications.SurveyEngine;

namespace LorbeRel.Views.Connection.Notifications.SurveyEngine;

/// <summary>
/// SingleChoiceNotificationView.xaml view.
/// </summary>
public partial class SingleChoiceNotificationView
{
    /// <summary>
    /// Loads the single-choice survey layout; no other setup is done.
    /// </summary>
    public SingleChoiceNotificationView() => InitializeComponent();
}
