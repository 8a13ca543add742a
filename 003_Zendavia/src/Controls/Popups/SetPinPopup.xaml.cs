/*
 * Collects a new PIN twice and returns it as the popup's string result. Setting NewPin or
 * ConfirmPin runs OnPinChanged, which derives the error text, error flag and border color from
 * ComputeValidationError. Submit reruns the same check and closes with the PIN only when it
 * passes, while cancel closes with null. The three error properties have private setters, so only
 * these paths change them.
 */
using System.Text.RegularExpressions;
using System.Windows.Input;
using Microsoft.Maui.Graphics;

namespace Zendavia.Controls.Popups;

public partial class SetPinPopup : ZendaviaPopup<string>
{
    /// <summary>
    /// Both PIN properties share this change callback, so editing either one revalidates the pair.
    /// </summary>
    public static readonly BindableProperty NewPinProperty =
        BindableProperty.Create(nameof(NewPin), typeof(string), typeof(SetPinPopup),
            defaultValue: string.Empty, defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (b, _, _) => ((SetPinPopup) b).OnPinChanged());

    public static readonly BindableProperty ConfirmPinProperty =
        BindableProperty.Create(nameof(ConfirmPin), typeof(string), typeof(SetPinPopup),
            defaultValue: string.Empty, defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (b, _, _) => ((SetPinPopup) b).OnPinChanged());

    public static readonly BindableProperty PinValidationErrorProperty =
        BindableProperty.Create(nameof(PinValidationError), typeof(string), typeof(SetPinPopup),
            defaultValue: string.Empty, defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty HasPinErrorProperty =
        BindableProperty.Create(nameof(HasPinError), typeof(bool), typeof(SetPinPopup),
            defaultValue: false, defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty PinBorderColorProperty =
        BindableProperty.Create(nameof(PinBorderColor), typeof(Color), typeof(SetPinPopup),
            defaultValue: Colors.Transparent, defaultBindingMode: BindingMode.OneWay);

    public string NewPin
    {
        get => (string)GetValue(NewPinProperty);
        set => SetValue(NewPinProperty, value);
    }

    public string ConfirmPin
    {
        get => (string)GetValue(ConfirmPinProperty);
        set => SetValue(ConfirmPinProperty, value);
    }

    public string PinValidationError
    {
        get => (string)GetValue(PinValidationErrorProperty);
        private set => SetValue(PinValidationErrorProperty, value);
    }

    public bool HasPinError
    {
        get => (bool)GetValue(HasPinErrorProperty);
        private set => SetValue(HasPinErrorProperty, value);
    }

    public Color PinBorderColor
    {
        get => (Color)GetValue(PinBorderColorProperty);
        private set => SetValue(PinBorderColorProperty, value);
    }

    public ICommand CancelCommand { get; }
    public ICommand SubmitCommand { get; }

    public SetPinPopup()
    {
        CancelCommand = new Command(OnCancel);
        SubmitCommand = new Command(OnSubmit);
        InitializeComponent();
    }

    /// <summary>
    /// The flag and border color follow from whether the error text is empty, so the three values
    /// always change together.
    /// </summary>
    private void OnPinChanged()
    {
        var error = ComputeValidationError();
        PinValidationError = error;
        HasPinError = !string.IsNullOrEmpty(error);
        PinBorderColor = HasPinError
            ? Color.FromArgb("#f44336")
            : Colors.Transparent;
    }

    /// <summary>
    /// Checks run in order: both empty gives no error, so an untouched popup shows none. Format
    /// comes before matching, so NewPin "12a" with ConfirmPin "12a" reports the format error.
    /// NewPin "1234" with ConfirmPin "" passes the format check and then fails the match check.
    /// NewPin "" with ConfirmPin "12" skips the format check and reports a mismatch.
    /// </summary>
    private string ComputeValidationError()
    {
        if (string.IsNullOrEmpty(NewPin) && string.IsNullOrEmpty(ConfirmPin))
            return string.Empty;

        if (!string.IsNullOrEmpty(NewPin) && !PinFormatRegex().IsMatch(NewPin))
            return Zendavia.Resources.Strings.Strings.Common_Validation_ValidPin;

        if (NewPin != ConfirmPin)
            return Zendavia.Resources.Strings.Strings.Common_Popup_PinNoMatch;

        return string.Empty;
    }

    /// <summary>
    /// Accepts 4 to 6 digits and nothing else: "12345" passes, while "123" and "1234567" fail.
    /// </summary>
    [GeneratedRegex(@"^\d{4,6}$")]
    private static partial Regex PinFormatRegex();

    private async void OnCancel()
    {
        await CloseAsync(null);
    }

    private async void OnSubmit()
    {
        try
        {
            // A blank or whitespace-only PIN returns here silently, without setting any error.
            if (string.IsNullOrWhiteSpace(NewPin))
                return;

            // The error is set again here so that pressing submit shows the message even when
            // neither PIN value has changed.
            var error = ComputeValidationError();
            if (!string.IsNullOrEmpty(error))
            {
                PinValidationError = error;
                HasPinError = true;
                PinBorderColor = Color.FromArgb("#f44336");
                return;
            }

            // Only this path closes the popup with a non-null result.
            await CloseAsync(NewPin);
        }
        catch (Exception)
        {
        }
    }
}
