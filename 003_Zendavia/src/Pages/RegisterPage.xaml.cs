/*
 * Builds the registration form entirely in code and binds each control to properties and commands
 * on the injected RegisterViewModel. The constructor builds the control tree first and then sets
 * the view model as the binding context, so path bindings resolve against it. Styles and
 * converters are looked up by key in the page's resources, then the application's. Entry
 * completion handlers move focus from field to field, and the password field's focus events toggle
 * the view model's requirement checklist.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Zendavia.Controls;
using Zendavia.Pages.Abstractions;
using Zendavia.Services;
using Zendavia.ViewModels;
using AppStrings = Zendavia.Resources.Strings.Strings;

namespace Zendavia.Pages;

public partial class RegisterPage : PageBase
{
	private Entry EmailEntry;
	private Entry PasswordEntry;
	private Grid EyeGrid;
	private ContentButton EyeContentButton;
	private Entry DisplayNameEntry;
	private Picker CountryEntry;
	private ContentButton TermsOfServiceContentButton;
	private ContentButton PrivacyPolicyContentButton;

	private RegisterViewModel ViewModel { get; }

	public RegisterPage(RegisterViewModel viewModel) : base(viewModel)
	{
		// Bindings created here hold only property paths; they resolve once BindingContext is
		// assigned on the next line.
		this.InitializeComponent();
		BindingContext = ViewModel = viewModel;
	}

	/// <summary>
	/// Tells the nullable analysis that these control fields are assigned here, so the constructor
	/// needs no null checks for them.
	/// </summary>
	[MemberNotNull(nameof(EmailEntry), nameof(PasswordEntry), nameof(EyeGrid), nameof(EyeContentButton),
		nameof(DisplayNameEntry), nameof(CountryEntry), nameof(TermsOfServiceContentButton), nameof(PrivacyPolicyContentButton))]
	private void InitializeComponent()
	{
		Title = "";

		var invertedBool = FindResource("InvertedBoolConverter") as IValueConverter;

		var loadingImage = new Image
		{
			Margin = new Thickness(0, 60, 0, 0),
			BackgroundColor = Colors.Transparent,
			HeightRequest = 100,
			IsAnimationPlaying = true,
			VerticalOptions = LayoutOptions.Start,
			WidthRequest = 400,
			ZIndex = 1
		};
		loadingImage.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
		loadingImage.SetDynamicResource(VisualElement.StyleProperty, "FullPageLoadAnimation");

		EmailEntry = new Entry
		{
			FontSize = 12,
			HeightRequest = 30,
			Style = GetStyle("GenericEntryPlainUnsized")
		};
		EmailEntry.Completed += Email_Entry_Completed;
		EmailEntry.SetBinding(Entry.PlaceholderProperty, "PlaceholderEmail");
		EmailEntry.SetDynamicResource(Entry.PlaceholderColorProperty, "Gray200");
		EmailEntry.SetBinding(Entry.TextProperty, "Email");

		PasswordEntry = new Entry
		{
			FontSize = 12,
			HeightRequest = 30,
			Style = GetStyle("GenericEntryPlainUnsized")
		};
		PasswordEntry.Completed += Password_Entry_Completed;
		PasswordEntry.Focused += PasswordEntry_Focused;
		PasswordEntry.Unfocused += PasswordEntry_Unfocused;
		PasswordEntry.SetBinding(Entry.IsPasswordProperty, "PassVisible");
		PasswordEntry.SetBinding(Entry.PlaceholderProperty, "PlaceholderPassword");
		PasswordEntry.SetDynamicResource(Entry.PlaceholderColorProperty, "Gray200");
		PasswordEntry.SetBinding(Entry.TextProperty, "Password");

		var requirementsDivider = new Rectangle
		{
			Margin = new Thickness(10, 0, 10, 0),
			Fill = Brush.White,
			HeightRequest = 2,
			HorizontalOptions = LayoutOptions.Fill,
			Opacity = 0.75
		};
		requirementsDivider.SetBinding(VisualElement.IsVisibleProperty, "RequirementsVisible");

		var requirementsStack = new VerticalStackLayout
		{
			Margin = new Thickness(10, 10, 0, 10),
			Spacing = 3,
			Children =
			{
				new Label
				{
					StyleClass = new List<string> { "Base_Label4" },
					Text = AppStrings.PublicPages_Register_PasswordMustContain
				},
				CreateRequirementRow("NumberValidation", AppStrings.PublicPages_Register_PasswordReqNumbers, invertedBool),
				CreateRequirementRow("CharacterValidation", AppStrings.PublicPages_Register_PasswordReqChars, invertedBool),
				CreateRequirementRow("MaxCharacterValidation", AppStrings.PublicPages_Register_Max20Characters, invertedBool),
				CreateRequirementRow("LowerCaseValidation", AppStrings.PublicPages_Register_PasswordReqLower, invertedBool),
				CreateRequirementRow("UpperCaseValidation", AppStrings.PublicPages_Register_PasswordReqUpper, invertedBool),
				CreateRequirementRow("SpecialValidation", AppStrings.PublicPages_Register_PasswordReqSpecial, invertedBool)
			}
		};
		requirementsStack.SetBinding(VisualElement.IsVisibleProperty, "RequirementsVisible");

		var passwordStack = new VerticalStackLayout
		{
			Children = { PasswordEntry, requirementsDivider, requirementsStack }
		};

		var eyeImage = new TogglableImage
		{
			Style = GetStyle("FocusableToggleableImage")
		};
		eyeImage.SetValue(TogglableImage.DefaultSourceProperty, "eye.png");
		eyeImage.SetBinding(TogglableImage.ToggleEnabledProperty, new Binding("PassVisible", converter: invertedBool));
		eyeImage.SetValue(TogglableImage.ToggledSourceProperty, "eye_slash.png");

		EyeContentButton = new ContentButton
		{
			Style = GetStyle("PasswordEyeSignInContentButton"),
			Content = eyeImage
		};
		EyeContentButton.SetBinding(ContentButton.CommandProperty, "TogglePasswordVisibilityCommand");

		EyeGrid = new Grid
		{
			Margin = new Thickness(0, 0, 10, 0),
			ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Star)),
			HeightRequest = 35,
			HorizontalOptions = LayoutOptions.End,
			RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Star)),
			VerticalOptions = LayoutOptions.Center,
			WidthRequest = 30,
			Children = { EyeContentButton }
		};

		var passwordGrid = new Grid
		{
			Margin = new Thickness(0, 5),
			Children = { CreateFieldBorder(passwordStack), EyeGrid }
		};

		DisplayNameEntry = new Entry
		{
			FontSize = 12,
			HeightRequest = 30,
			Placeholder = AppStrings.Common_Profile_DisplayName,
			Style = GetStyle("GenericEntryPlainUnsized")
		};
		DisplayNameEntry.Completed += Display_Name_Entry_Completed;
		DisplayNameEntry.SetDynamicResource(Entry.PlaceholderColorProperty, "Gray200");
		DisplayNameEntry.SetBinding(Entry.TextProperty, "DisplayName");

		CountryEntry = new Picker
		{
			FontSize = 12,
			HeightRequest = 30,
			ItemDisplayBinding = new Binding("Name")
		};
		CountryEntry.SetBinding(Picker.ItemsSourceProperty, "Countries");
		CountryEntry.SetBinding(Picker.SelectedItemProperty, "Country");

		var countryBorder = CreateFieldBorder(CountryEntry);
		countryBorder.Margin = new Thickness(0, 6, 0, 0);

		var termsCheckBox = new CheckBox
		{
			AutomationId = "Terms_CheckBox",
			MinimumWidthRequest = 1
		};
		termsCheckBox.SetBinding(CheckBox.IsCheckedProperty, "TermsCheckBoxChecked");

		TermsOfServiceContentButton = CreateLinkButton(AppStrings.PublicPages_Register_TermsOfService,
			"https://vendor.example/terms-of-service/", new Thickness(16, 0, 0, 0));
		PrivacyPolicyContentButton = CreateLinkButton(AppStrings.PublicPages_Register_PrivacyPolicy,
			"https://vendor.example/privacy-policy/", new Thickness(2, 0, 0, 0));

		var agreementLayout = new FlexLayout
		{
			AlignItems = FlexAlignItems.Start,
			Direction = FlexDirection.Row,
			WidthRequest = 410,
			Wrap = FlexWrap.Wrap,
			Children =
			{
				termsCheckBox,
				new Label
				{
					LineBreakMode = LineBreakMode.WordWrap,
					StyleClass = new List<string> { "Base_Label2" },
					Text = AppStrings.PublicPages_Register_Agreement,
					VerticalOptions = LayoutOptions.Start,
					VerticalTextAlignment = TextAlignment.Start
				},
				TermsOfServiceContentButton,
				new Label
				{
					Margin = new Thickness(2, 0, 0, 0),
					LineBreakMode = LineBreakMode.WordWrap,
					StyleClass = new List<string> { "Base_Label2" },
					Text = AppStrings.PublicPages_Register_And,
					VerticalOptions = LayoutOptions.Start,
					VerticalTextAlignment = TextAlignment.Start
				},
				PrivacyPolicyContentButton
			}
		};

		var registerButton = new Button
		{
			Margin = new Thickness(0, 15, 0, 0),
			AutomationId = "Register_Button",
			CommandParameter = "..",
			Style = GetStyle("GenericButtonAccent"),
			StyleClass = new List<string> { "Button1" },
			Text = AppStrings.PublicPages_Login_CreateAccount
		};
		registerButton.SetBinding(Button.CommandProperty, "RegisterCommand");
		registerButton.SetBinding(VisualElement.IsEnabledProperty, "AllChecked");

		var backButton = new Button
		{
			Margin = new Thickness(0, 5, 0, 0),
			CommandParameter = "..",
			Style = GetStyle("GenericButtonPlain"),
			StyleClass = new List<string> { "Button1" },
			Text = AppStrings.Common_Actions_Back
		};
		backButton.SetBinding(Button.CommandProperty, "BackCommand");

		var errorLabel = new Label
		{
			AutomationId = "Error_Label",
			HorizontalOptions = LayoutOptions.Center,
			StyleClass = new List<string> { "Error_Label1" }
		};
		errorLabel.SetBinding(Label.TextProperty, "ErrorMessage");

		var formStack = new StackLayout
		{
			HorizontalOptions = LayoutOptions.Center,
			Spacing = 10,
			WidthRequest = 410,
			Children =
			{
				CreateFieldBorder(EmailEntry),
				passwordGrid,
				CreateFieldBorder(DisplayNameEntry),
				countryBorder,
				agreementLayout,
				registerButton,
				backButton,
				errorLabel
			}
		};

		var mainStack = new StackLayout
		{
			Margin = new Thickness(0, 100, 0, 0),
			Style = GetStyle("GenericStackLayoutForGridSingular"),
			VerticalOptions = LayoutOptions.Start,
			Children =
			{
				new Image
				{
					HeightRequest = 50,
					Style = GetStyle("OverlayImageSolrelioIcon")
				},
				new Image
				{
					Style = GetStyle("ZendaviaTextLogoImage"),
					WidthRequest = 300
				},
				formStack
			}
		};

		Content = new Grid
		{
			Style = GetStyle("GenericGridSingular"),
			Children = { loadingImage, mainStack }
		};
	}

	private Border CreateFieldBorder(View content)
	{
		var border = new Border
		{
			Style = GetStyle("GenericBorderAccent"),
			Content = content
		};
		border.SetDynamicResource(VisualElement.BackgroundColorProperty, "Surface");
		return border;
	}

	/// <summary>
	/// Builds one checklist row with two circles bound to the same validation flag. The outline
	/// circle shows when the flag is false, through the inverting converter. The filled circle
	/// shows when it is true.
	/// </summary>
	private HorizontalStackLayout CreateRequirementRow(string validationPath, string text, IValueConverter? invertedBool)
	{
		var unmetIndicator = new Ellipse
		{
			BackgroundColor = Colors.Transparent,
			HeightRequest = 14,
			WidthRequest = 14
		};
		unmetIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding(validationPath, converter: invertedBool));
		unmetIndicator.SetDynamicResource(Shape.StrokeProperty, "Primary");

		var metIndicator = new Ellipse
		{
			HeightRequest = 14,
			WidthRequest = 14
		};
		metIndicator.SetDynamicResource(VisualElement.BackgroundColorProperty, "Primary");
		metIndicator.SetBinding(VisualElement.IsVisibleProperty, validationPath);
		metIndicator.SetDynamicResource(Shape.StrokeProperty, "Primary");

		var label = new Label
		{
			Margin = new Thickness(20, 0, 0, 0),
			Style = GetStyle("GenericLabelDarkStyle"),
			StyleClass = new List<string> { "Base_Label2" },
			Text = text,
			VerticalTextAlignment = TextAlignment.Center
		};

		return new HorizontalStackLayout
		{
			Children = { unmetIndicator, metIndicator, label }
		};
	}

	/// <summary>
	/// Each link button passes its URL as the command parameter of the view model's
	/// LaunchBrowserCommand.
	/// </summary>
	private ContentButton CreateLinkButton(string text, string url, Thickness margin)
	{
		var button = new ContentButton
		{
			Margin = margin,
			VerticalOptions = LayoutOptions.Start,
			Content = new Label
			{
				Style = GetStyle("FocusableLabel"),
				StyleClass = new List<string> { "Base_Label2" },
				Text = text,
				TextDecorations = TextDecorations.Underline,
				VerticalTextAlignment = TextAlignment.Start
			}
		};
		button.SetBinding(ContentButton.CommandProperty, "LaunchBrowserCommand");
		button.SetValue(ContentButton.CommandParameterProperty, url);
		return button;
	}

	/// <summary>
	/// Yields null when the key is missing or holds something other than a Style.
	/// </summary>
	private Style? GetStyle(string key) => FindResource(key) as Style;

	/// <summary>
	/// Page resources take precedence over application resources with the same key. Returns null if
	/// neither has the key.
	/// </summary>
	private object? FindResource(string key)
	{
		if (Resources.TryGetValue(key, out var value))
		{
			return value;
		}

		if (Application.Current is not null && Application.Current.Resources.TryGetValue(key, out value))
		{
			return value;
		}

		return null;
	}
	
	/// <summary>
	/// Completing any of the three entries moves focus along the chain Email, then Display Name,
	/// then Password, then Country.
	/// </summary>
	private void Display_Name_Entry_Completed(object? sender, EventArgs e)
	{
		PasswordEntry.Focus();
	}
	
	private void Email_Entry_Completed(object? sender, EventArgs e)
	{
		DisplayNameEntry.Focus();
	}

	private void Password_Entry_Completed(object? sender, EventArgs e)
	{
		CountryEntry.Focus();
	}
	
	/// <summary>
	/// The requirement checklist and its divider are shown only while the password entry has focus.
	/// </summary>
	private void PasswordEntry_Focused(object? sender, FocusEventArgs e)
	{
		ViewModel.RequirementsVisible = true;
	}

	private void PasswordEntry_Unfocused(object? sender, FocusEventArgs e)
	{
		ViewModel.RequirementsVisible = false;
	}
	
}
