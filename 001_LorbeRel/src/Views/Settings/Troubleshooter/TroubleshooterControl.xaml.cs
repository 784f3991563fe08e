/*
 * Code-behind for a troubleshooter entry with bindable header, description, hyperlink text, button
 * text and two bool visibility flags. When the control loads, the non-empty DescriptionText is
 * prepended as a run to the description's inline content and a period is appended.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using LorbeRel.Shared;

namespace LorbeRel.Views.Settings.Troubleshooter
{
  /// <summary>
  /// Interaction logic for TroubleshooterControl.xaml
  /// </summary>
  public partial class TroubleshooterControl
  {
    /// <summary>
    /// Registered without metadata, so both bool flags default to false until set or bound.
    /// </summary>
    public static readonly DependencyProperty ErrorSignVisibilityProperty = DependencyProperty.Register("ErrorSignVisibility", typeof(bool), typeof(TroubleshooterControl));
    public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText", typeof(string), typeof(TroubleshooterControl));
    public static readonly DependencyProperty DescriptionTextProperty = DependencyProperty.Register("DescriptionText", typeof(string), typeof(TroubleshooterControl));
    public static readonly DependencyProperty DescriptionHyperlinkTextProperty = DependencyProperty.Register("DescriptionHyperlinkText", typeof(string), typeof(TroubleshooterControl));
    public static readonly DependencyProperty ButtonTextProperty = DependencyProperty.Register("ButtonText", typeof(string), typeof(TroubleshooterControl));
    public static readonly DependencyProperty ButtonVisibilityProperty = DependencyProperty.Register("ButtonVisibility", typeof(bool), typeof(TroubleshooterControl));

    public TroubleshooterControl()
    {
      InitializeComponent();
      // Handled on Loaded rather than in the constructor so DescriptionText holds its bound value
      // before it is read.
      Loaded += AddTextToDescription;
    }

    public bool ErrorSignVisibility
    {
      get => (bool) GetValue(ErrorSignVisibilityProperty);
      set => SetValue(ErrorSignVisibilityProperty, value);
    }

    public string HeaderText
    {
      get => (string) GetValue(HeaderTextProperty);
      set => SetValue(HeaderTextProperty, value);
    }

    public string DescriptionText
    {
      get => (string) GetValue(DescriptionTextProperty);
      set => SetValue(DescriptionTextProperty, value);
    }

    public string DescriptionHyperlinkText
    {
      get => (string) GetValue(DescriptionHyperlinkTextProperty);
      set => SetValue(DescriptionHyperlinkTextProperty, value);
    }

    public string ButtonText
    {
      get => (string) GetValue(ButtonTextProperty);
      set => SetValue(ButtonTextProperty, value);
    }

    public bool ButtonVisibility
    {
      get => (bool) GetValue(ButtonVisibilityProperty);
      set => SetValue(ButtonVisibilityProperty, value);
    }

    private void AddTextToDescription(object sender, EventArgs e)
    {
      // The count check keeps repeated Loaded events from inserting the text twice. For example,
      // one existing inline becomes three (the run, the original inline and "."), so a later load
      // sees more than one inline and skips. An empty DescriptionText adds nothing.
      if (!DescriptionText.IsNullOrEmpty() && Description.Inlines.Count <= 1)
      {
        Description.Inlines.InsertBefore(Description.Inlines.FirstInline, new Run(DescriptionText));
        Description.Inlines.Add(".");
      }
    }
  }
}
