/*
 * Code-behind for a survey notification view whose constructor only builds its XAML-declared
 * content.
 */
using System.Windows.Controls;

namespace LorbeRel.Views.Connection.Notifications.SurveyEngine;

/// <summary>
/// RatingNotificationView.xaml view.
/// </summary>
public partial class RatingNotificationView
{
    public RatingNotificationView()
    {
        InitializeComponent();
    }
}
