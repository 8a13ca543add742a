using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Gamers;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Gamers;

/// <inheritdoc />
public partial class AccountSettingsPage : CoreContentPage
{
	public AccountSettingsPage(AccountSettingsViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}

	/// <summary>
	/// The page has no XAML: its content is the view tree that <see cref="Build"/> makes.
	/// </summary>
	private void InitializeComponent() => Content = Build();

	/// <summary>
	/// Builds the page's view tree. Every binding is a typed lambda, so it resolves only when the
	/// page's BindingContext is an AccountSettingsViewModel. The method is static and holds no page
	/// state.
	/// </summary>
	static View Build()
	{
		var displayNameEntry = new Entry();
		// Entry.Text binds two-way by default, so typing updates the view model right away.
		displayNameEntry.SetBinding(Entry.TextProperty, static (AccountSettingsViewModel x) => x.NewActiveProfileDisplayName);

		var displayNameValidIndicator = new BoxView();
		displayNameValidIndicator.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsActiveDisplayNameValid);

		var emailEntry = new Entry();
		emailEntry.SetBinding(Entry.TextProperty, static (AccountSettingsViewModel x) => x.ActiveEmail);

		var biographyEditor = new Editor();
		biographyEditor.SetBinding(Editor.TextProperty, static (AccountSettingsViewModel x) => x.ActiveProfileBiography);

		var biographyBorder = new Border { Content = biographyEditor };
		// The border colour comes from the view model and acts as the biography's validation
		// feedback, alongside the indicator below.
		biographyBorder.SetBinding(Border.StrokeProperty, static (AccountSettingsViewModel x) => x.BiographyProfileBorderColor);

		var biographyValidIndicator = new BoxView();
		biographyValidIndicator.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsProfileBioValid);

		var saveButton = new Button();
		saveButton.SetBinding(Button.CommandProperty, "SaveActiveProfileCommand");

		var addPinButton = new Button();
		addPinButton.SetBinding(Button.CommandProperty, "AddPinCommand");

		var editPinButton = new Button();
		// Edit and remove appear only while the active role has a PIN. Add stays visible either
		// way.
		editPinButton.SetBinding(VisualElement.IsVisibleProperty, "ActiveFamilyRole.HasPin");
		editPinButton.SetBinding(Button.CommandProperty, "EditPinCommand");

		var removePinButton = new Button();
		removePinButton.SetBinding(VisualElement.IsVisibleProperty, "ActiveFamilyRole.HasPin");
		removePinButton.SetBinding(Button.CommandProperty, "RemovePinActiveProfileCommand");

		var resetPasswordButton = new Button();
		resetPasswordButton.SetBinding(Button.CommandProperty, "ResetPasswordCommand");

		var actionMenu = new VerticalStackLayout
		{
			addPinButton,
			editPinButton,
			removePinButton,
			resetPasswordButton,
		};
		// This visibility applies on top of each button's own visibility. When it is false, the
		// PIN and password actions are all hidden, even if HasPin is true.
		actionMenu.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsProfileIconActionMenuVisible);

		var successLabel = new Label();
		successLabel.SetBinding(Label.TextProperty, static (AccountSettingsViewModel x) => x.SuccessMessage);

		var deletionButton = new Button();
		deletionButton.SetBinding(Button.CommandProperty, "ToDeletionCommand");
		// Deletion is offered only on the main profile.
		deletionButton.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsMainProfile);

		var localeFocusIndicator = new BoxView();
		localeFocusIndicator.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsLocaleFocused);

		// Each language shows by its name.
		var localePicker = new Picker { ItemDisplayBinding = new Binding("Name") };
		localePicker.SetBinding(Picker.ItemsSourceProperty, static (AccountSettingsViewModel x) => x.Languages);
		localePicker.SetBinding(Picker.SelectedItemProperty, static (AccountSettingsViewModel x) => x.SelectedLanguage);

		var solreliolerFocusIndicator = new BoxView();
		solreliolerFocusIndicator.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsSolreliolerFocused);

		var volumeLabel = new Label();
		volumeLabel.SetBinding(Label.TextProperty, static (AccountSettingsViewModel x) => x.Volume);

		var volumeSlider = new Slider();
		// Slider.Value binds two-way by default, so dragging writes back to Volume. The label
		// above then shows the new value as a raw number.
		volumeSlider.SetBinding(Slider.ValueProperty, static (AccountSettingsViewModel x) => x.Volume);

		var muteButton = new Button();
		muteButton.SetBinding(Button.CommandProperty, "ToggleSolreliolerMutedCommand");

		var mutedIndicator = new BoxView();
		mutedIndicator.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsMuted);

		// The order of children here is the on-screen order from top to bottom.
		return new VerticalStackLayout
		{
			displayNameEntry,
			displayNameValidIndicator,
			emailEntry,
			biographyBorder,
			biographyValidIndicator,
			saveButton,
			actionMenu,
			successLabel,
			deletionButton,
			localeFocusIndicator,
			localePicker,
			solreliolerFocusIndicator,
			CreateSolreliolerButton(),
			CreateSolreliolerButton(),
			CreateSolreliolerButton(),
			volumeLabel,
			volumeSlider,
			muteButton,
			mutedIndicator,
		};

		// All three buttons this creates are identical. Each binds the same command and passes the
		// current SelectedSolrelioler as its parameter, not a value of its own.
		static Button CreateSolreliolerButton()
		{
			var button = new Button();
			button.SetBinding(Button.CommandProperty, "SetSelectedSolreliolerCommand");
			button.SetBinding(Button.CommandParameterProperty, static (AccountSettingsViewModel x) => x.SelectedSolrelioler);
			return button;
		}
	}
}
