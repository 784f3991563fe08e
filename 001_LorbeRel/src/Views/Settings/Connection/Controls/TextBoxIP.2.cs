/*
 * An IP-address text box that tracks whether its text is a saved value or an unsaved draft, and
 * switches a clear button and a save button to match. Applying the template hooks the input filter
 * and the edit and focus handlers. Edits mark the text as a draft, and the inherited IsError state
 * decides which button shows. The template's save button is wired only while the control is
 * loaded. Clicking it commits the draft, drops keyboard focus and raises the bubbling SaveClicked
 * event.
 */
using Melranex.UI.Controls.Controls.Buttons;
using Melranex.UI.Controls.Controls.InputFields;
using System.Windows;
using System.Windows.Input;

namespace LorbeRel.Views.Settings.Connection.Controls;

public class TextBoxIP : TextBox
{
    /// <summary>
    /// Name of the template part looked up in OnApplyTemplate; if it is missing or is not an
    /// IconButton, the save click is never wired.
    /// </summary>
    private const string SaveButtonName = "SaveTextButton";

    private IconButton _saveButton;
    public static readonly DependencyProperty IsSavedProperty
        = DependencyProperty.Register("IsSaved", typeof(bool), typeof(TextBoxIP), new PropertyMetadata(false));

    public static readonly DependencyProperty IsDraftProperty
        = DependencyProperty.Register("IsDraft", typeof(bool), typeof(TextBoxIP), new PropertyMetadata(false));

    public static readonly DependencyProperty IsClearTextButtonVisibleProperty
        = DependencyProperty.Register("IsClearTextButtonVisible", typeof(bool), typeof(TextBoxIP), new PropertyMetadata(false));

    public static readonly DependencyProperty IsSaveTextButtonVisibleProperty
        = DependencyProperty.Register("IsSaveTextButtonVisible", typeof(bool), typeof(TextBoxIP), new PropertyMetadata(false));
    public static readonly DependencyProperty DnsHostIndexProperty =
        DependencyProperty.Register("DnsHostIndex", typeof(int), typeof(TextBoxIP), new PropertyMetadata());

    /// <summary>
    /// Bubbling event, so an ancestor can handle saves from the boxes below it; it is exposed
    /// through the SaveClicked CLR event.
    /// </summary>
    private static readonly RoutedEvent SaveClickedEvent =
        EventManager.RegisterRoutedEvent(
            "SaveClicked",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(TextBoxIP));

    public bool IsSaved
    {
        get => (bool)GetValue(IsSavedProperty);
        set => SetValue(IsSavedProperty, value);
    }

    public bool IsDraft
    {
        get => (bool)GetValue(IsDraftProperty);
        set => SetValue(IsDraftProperty, value);
    }

    public bool IsClearTextButtonVisible
    {
        get => (bool)GetValue(IsClearTextButtonVisibleProperty);
        set => SetValue(IsClearTextButtonVisibleProperty, value);
    }

    public bool IsSaveTextButtonVisible
    {
        get => (bool)GetValue(IsSaveTextButtonVisibleProperty);
        set => SetValue(IsSaveTextButtonVisibleProperty, value);
    }

    public int DnsHostIndex
    {
        get => (int)GetValue(DnsHostIndexProperty);
        set => SetValue(DnsHostIndexProperty, value);
    }

    public event RoutedEventHandler SaveClicked
    {
        add => AddHandler(SaveClickedEvent, value);
        remove => RemoveHandler(SaveClickedEvent, value);
    }

    static TextBoxIP()
    {
        // Hooks the inherited IsError property so that each change in error state picks the
        // visible button again, even when no text edit follows.
        IsErrorProperty.OverrideMetadata(typeof(TextBoxIP), new PropertyMetadata(new PropertyChangedCallback(IsErrorChanged)));
        FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBoxIP), new FrameworkPropertyMetadata(typeof(TextBoxIP)));
    }

    public override void OnApplyTemplate()
    {
        _saveButton = Template.FindName(SaveButtonName, this) as IconButton;

        PreviewTextInput += (sender, e) =>
        {
            // Accepts input only when it starts with a digit or is exactly "."; typing "a" or ":"
            // is marked handled and never reaches Text.
            if (!string.IsNullOrEmpty(e.Text) && !char.IsDigit(e.Text, 0) && e.Text != ".")
            {
                e.Handled = true;
            }
        };

        TextChanged += (_, _) =>
        {
            IsDraft = true;
            IsClearTextButtonVisible = IsError;
            IsSaveTextButtonVisible = !IsError;
        };

        GotFocus += (_, _) =>
        {
            if (!IsDraft && !string.IsNullOrEmpty(Text))
            {
                IsClearTextButtonVisible = true;
            }
        };

        LostFocus += (_, _) =>
        {
            // A draft keeps its buttons after focus leaves so it can still be saved or cleared; a
            // saved value hides both.
            if (!IsDraft)
            {
                IsSaveTextButtonVisible = false;
                IsClearTextButtonVisible = false;
            }
        };

        Loaded += OnLoaded;
        Unloaded += OnUnloaded;

        base.OnApplyTemplate();
    }

    private static void IsErrorChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
    {
        if (depObj is TextBoxIP textBox)
        {
            // An error shows only the clear button and a valid value only the save button; for
            // example, IsError true gives clear visible and save hidden.
            textBox.IsClearTextButtonVisible = (bool)e.NewValue;
            textBox.IsSaveTextButtonVisible = !(bool)e.NewValue;
        }
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        // Subscribes to Loaded again so that a later load reattaches the save click handler
        // removed below.
        Loaded += OnLoaded;
        Unloaded -= OnUnloaded;
        if (_saveButton != null)
        {
            _saveButton.Click -= OnSaveButtonClick;
        }
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        Loaded -= OnLoaded;
        // Removing before adding keeps exactly one Unloaded subscription across repeated load
        // cycles.
        Unloaded -= OnUnloaded;
        Unloaded += OnUnloaded;
        if (_saveButton != null)
        {
            _saveButton.Click += OnSaveButtonClick;
        }
    }

    private void OnSaveButtonClick(object sender, RoutedEventArgs e)
    {
        // IsDraft is cleared before focus is dropped so that the LostFocus handler then hides both
        // buttons.
        IsDraft = false;
        Keyboard.ClearFocus();
        RaiseEvent(new RoutedEventArgs(SaveClickedEvent));
    }
}
