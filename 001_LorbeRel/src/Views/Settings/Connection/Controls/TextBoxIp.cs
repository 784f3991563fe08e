/*
 * Text box for an IP entry with clear and save buttons whose visibility follows the draft and
 * error state. Typing marks the text as a draft. An error shows the clear button, and no error
 * shows the save button. The save button is found by name in the template and hooked to Click only
 * while the control is loaded. A click ends the draft, clears keyboard focus and raises a bubbling
 * SaveClicked event. A saved, non-empty value shows the clear button on focus, and both buttons
 * hide on focus loss unless the text is still a draft.
 */
using Melranex.UI.Controls.Controls.Buttons;
using Melranex.UI.Controls.Controls.InputFields;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace LorbeRel.Views.Settings.Connection.Controls;

public class TextBoxIp : TextBox
{
    public static readonly DependencyProperty IsSavedProperty =
        DependencyProperty.Register("IsSaved", typeof(bool), typeof(TextBoxIp), new PropertyMetadata(false));

    public static readonly DependencyProperty IsDraftProperty =
        DependencyProperty.Register("IsDraft", typeof(bool), typeof(TextBoxIp), new PropertyMetadata(false));

    public static readonly DependencyProperty IsClearTextButtonVisibleProperty =
        DependencyProperty.Register("IsClearTextButtonVisible", typeof(bool), typeof(TextBoxIp),
            new PropertyMetadata(false));

    public static readonly DependencyProperty IsSaveTextButtonVisibleProperty =
        DependencyProperty.Register("IsSaveTextButtonVisible", typeof(bool), typeof(TextBoxIp),
            new PropertyMetadata(false));

    /// <summary>
    /// Registered with default metadata, so the value starts at 0; nothing in this class reads it.
    /// </summary>
    public static readonly DependencyProperty DnsHostIndexProperty = DependencyProperty.Register(
        "DnsHostIndex", typeof(int), typeof(TextBoxIp), new PropertyMetadata());

    private const string SaveButtonName = "SaveTextButton";

    /// <summary>
    /// Bubble routing lets ancestors of the box handle SaveClicked.
    /// </summary>
    private static readonly RoutedEvent SaveClickedEvent = EventManager.RegisterRoutedEvent("SaveClicked",
        RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TextBoxIp));

    /// <summary>
    /// Null when the template has no element of that name or it is not an IconButton; then saving
    /// by click is not wired.
    /// </summary>
    private IconButton? _saveButton;

    static TextBoxIp()
    {
        // Routes changes of the inherited IsError property to IsErrorChanged so button visibility
        // follows validation.
        IsErrorProperty.OverrideMetadata(typeof(TextBoxIp),
            new PropertyMetadata(IsErrorChanged));

        // Makes the control take the default style keyed to TextBoxIp instead of its base type's.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBoxIp), new FrameworkPropertyMetadata(typeof(TextBoxIp)));
    }

    public bool IsSaved
    {
        get { return (bool)GetValue(IsSavedProperty); }
        set { SetValue(IsSavedProperty, value); }
    }

    public bool IsDraft
    {
        get { return (bool)GetValue(IsDraftProperty); }
        set { SetValue(IsDraftProperty, value); }
    }

    public bool IsClearTextButtonVisible
    {
        get { return (bool)GetValue(IsClearTextButtonVisibleProperty); }
        set { SetValue(IsClearTextButtonVisibleProperty, value); }
    }

    public bool IsSaveTextButtonVisible
    {
        get { return (bool)GetValue(IsSaveTextButtonVisibleProperty); }
        set { SetValue(IsSaveTextButtonVisibleProperty, value); }
    }

    public int DnsHostIndex
    {
        get { return (int)GetValue(DnsHostIndexProperty); }
        set { SetValue(DnsHostIndexProperty, value); }
    }

    public event RoutedEventHandler SaveClicked
    {
        add { AddHandler(SaveClickedEvent, value); }
        remove { RemoveHandler(SaveClickedEvent, value); }
    }

    public override void OnApplyTemplate()
    {
        _saveButton = Template.FindName(SaveButtonName, this) as IconButton;

        // Input is dropped when its first character is not a digit and it is not a single dot; for
        // example "a" is blocked while "7" and "." pass.
        PreviewTextInput += (_, e) =>
        {
            if (!string.IsNullOrEmpty(e.Text) && !char.IsDigit(e.Text, 0) && e.Text != ".")
            {
                e.Handled = true;
            }
        };

        // Any edit marks a draft and shows exactly one button: clear when the text is in error,
        // save otherwise.
        TextChanged += (_, _) =>
        {
            IsDraft = true;
            IsClearTextButtonVisible = IsError;
            IsSaveTextButtonVisible = !IsError;
        };

        // A saved value gets a clear button on focus; drafts keep whatever the text and error
        // handlers set.
        GotFocus += (_, _) =>
        {
            if (!IsDraft && !string.IsNullOrEmpty(Text))
            {
                IsClearTextButtonVisible = true;
            }
        };

        // Only a saved value hides both buttons on focus loss, so a draft keeps its save or clear
        // button visible.
        LostFocus += (_, _) =>
        {
            if (!IsDraft)
            {
                IsSaveTextButtonVisible = false;
                IsClearTextButtonVisible = false;
            }
        };

        Loaded += OnLoaded;
        base.OnApplyTemplate();
    }

    /// <summary>
    /// Keeps the two buttons mutually exclusive on each IsError change: error shows clear, no error
    /// shows save.
    /// </summary>
    private static void IsErrorChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
    {
        if (depObj is TextBoxIp textBoxIp)
        {
            textBoxIp.IsClearTextButtonVisible = (bool)e.NewValue;
            textBoxIp.IsSaveTextButtonVisible = !(bool)e.NewValue;
        }
    }

    /// <summary>
    /// Undoes OnLoaded: it re-arms Loaded for the next load, drops the Unloaded handler and
    /// detaches the click handler.
    /// </summary>
    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        Loaded += OnLoaded;
        Unloaded -= OnUnloaded;
        if (_saveButton != null)
        {
            _saveButton.Click -= OnSaveButtonClick;
        }
    }

    /// <summary>
    /// Runs once per load: it removes itself, arms Unloaded and attaches the save click, so each
    /// load cycle adds at most one Click subscription.
    /// </summary>
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        Loaded -= OnLoaded;
        Unloaded += OnUnloaded;

        if (_saveButton != null)
        {
            _saveButton.Click += OnSaveButtonClick;
        }
    }

    /// <summary>
    /// The draft flag is cleared and focus removed before SaveClicked is raised, so listeners see
    /// the saved state.
    /// </summary>
    private void OnSaveButtonClick(object sender, RoutedEventArgs e)
    {
        IsDraft = false;
        Keyboard.ClearFocus();
        RaiseEvent(new RoutedEventArgs(SaveClickedEvent));
    }
}
