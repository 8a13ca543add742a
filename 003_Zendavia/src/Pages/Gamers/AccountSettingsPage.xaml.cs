/*
 * Builds the account settings screen in code as one vertical stack of controls, and binds each
 * control to the page's AccountSettingsViewModel. The constructor builds the view tree first and
 * then sets BindingContext, so every binding resolves against the view model once it is assigned.
 * Values the user edits, such as names, email, biography, language, volume and PIN fields, use the
 * default two-way bindings of their controls and flow back into the view model. Buttons hand their
 * work to view model commands that are bound by name. Groups of controls appear and disappear
 * through boolean focus and state flags.
 */
using Zendavia.Controls.Layout;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Domain.Enums.EntityIds;
using Zendavia.ViewModels.Gamers;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Gamers;

/// <inheritdoc />
public partial class AccountSettingsPage : CoreContentPage
{
	/// <summary>
	/// The same view model goes to the base page and also becomes the binding context below.
	/// </summary>
	public AccountSettingsPage(AccountSettingsViewModel viewModel) : base(viewModel)
	{
		// The view tree must exist before BindingContext is set, because the context then passes
		// down from Content to every child control.
		InitializeComponent();
		BindingContext = viewModel;
	}

	/// <summary>
	/// The page has no XAML: its content is the view tree that <see cref="Build"/> makes.
	/// </summary>
	private void InitializeComponent() => Content = Build();

	/// <summary>
	/// Builds the page's view tree. Every binding is a typed lambda, so it resolves only when the
	/// page's BindingContext is an AccountSettingsViewModel. The method holds no page state; it
	/// reads only the family profile template of <see cref="LoadDataTemplate"/>.
	/// </summary>
	View Build()
	{
		var displayNameEntry = new Entry();
		// Entry.Text binds two-way by default, so typing updates NewActiveProfileDisplayName.
		displayNameEntry.SetBinding(Entry.TextProperty, static (AccountSettingsViewModel x) => x.NewActiveProfileDisplayName);

		var displayNameValidIndicator = new BoxView();
		displayNameValidIndicator.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsActiveDisplayNameValid);

		var emailEntry = new Entry();
		emailEntry.SetBinding(Entry.TextProperty, static (AccountSettingsViewModel x) => x.ActiveEmail);

		var biographyEditor = new Editor();
		biographyEditor.SetBinding(Editor.TextProperty, static (AccountSettingsViewModel x) => x.ActiveProfileBiography);

		var biographyBorder = new Border { Content = biographyEditor };
		// The outline colour of the biography box comes from the view model rather than being
		// fixed here.
		biographyBorder.SetBinding(Border.StrokeProperty, static (AccountSettingsViewModel x) => x.BiographyProfileBorderColor);

		var biographyValidIndicator = new BoxView();
		biographyValidIndicator.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsProfileBioValid);

		var saveButton = new Button();
		// Command bindings use string paths, so a misspelled command name gives no compile error
		// and leaves the button with no command.
		saveButton.SetBinding(Button.CommandProperty, "SaveActiveProfileCommand");

		var addPinButton = new Button();
		addPinButton.SetBinding(Button.CommandProperty, "AddPinCommand");

		var editPinButton = new Button();
		// This is a nested path, so visibility follows HasPin on whatever ActiveFamilyRole
		// currently is; the remove button below uses the same path.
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
		// One flag shows or hides all four PIN and password buttons together.
		actionMenu.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsProfileIconActionMenuVisible);

		var successLabel = new Label();
		successLabel.SetBinding(Label.TextProperty, static (AccountSettingsViewModel x) => x.SuccessMessage);

		var deletionButton = new Button();
		deletionButton.SetBinding(Button.CommandProperty, "ToDeletionCommand");
		// Only the main profile sees the deletion button.
		deletionButton.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsMainProfile);

		var localeFocusIndicator = new BoxView();
		localeFocusIndicator.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsLocaleFocused);

		// Each language shows by its name.
		var localePicker = new Picker { ItemDisplayBinding = new Binding("Name") };
		localePicker.SetBinding(Picker.ItemsSourceProperty, static (AccountSettingsViewModel x) => x.Languages);
		// SelectedItem binds two-way, so picking a language writes it back to SelectedLanguage.
		localePicker.SetBinding(Picker.SelectedItemProperty, static (AccountSettingsViewModel x) => x.SelectedLanguage);

		var solreliolerFocusIndicator = new BoxView();
		solreliolerFocusIndicator.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsSolreliolerFocused);

		var volumeLabel = new Label();
		// The label and the slider share Volume, so the label follows the slider as it moves.
		volumeLabel.SetBinding(Label.TextProperty, static (AccountSettingsViewModel x) => x.Volume);

		var volumeSlider = new Slider();
		// Slider.Value is two-way by default and keeps the slider's default range unless that is
		// set elsewhere.
		volumeSlider.SetBinding(Slider.ValueProperty, static (AccountSettingsViewModel x) => x.Volume);

		var muteButton = new Button();
		muteButton.SetBinding(Button.CommandProperty, "ToggleSolreliolerMutedCommand");

		var mutedIndicator = new BoxView();
		mutedIndicator.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsMuted);

		// Family profiles sit behind Zendavia+: SetFocus asks the guard first, so a non-member gets
		// its popup and the list stays hidden.
		var familyProfilesButton = new Button { Text = Strings.UserPages_AccountSettings_Profiles, CommandParameter = (int)AccountSettingsViewModel.Focus.FamilyProfiles };
		// The parameter is cast to int, so the command receives an int and not the Focus enum
		// value.
		familyProfilesButton.SetBinding(Button.CommandProperty, "SetFocusCommand");

		var familyProfilesList = new VerticalStackLayout();
		// Each FamilyRoles item gets a view from this template, with that role as its binding
		// context.
		BindableLayout.SetItemTemplate(familyProfilesList, LoadDataTemplate());
		familyProfilesList.SetBinding(BindableLayout.ItemsSourceProperty, static (AccountSettingsViewModel x) => x.FamilyRoles);

		var createFamilyProfileButton = new Button { Text = Strings.UserPages_AccountSettings_AddProfile };
		createFamilyProfileButton.SetBinding(Button.CommandProperty, "CreateFamilyProfileCommand");

		var familyProfiles = new VerticalStackLayout { familyProfilesList, createFamilyProfileButton };
		// The list and the create button share a single visibility flag, IsFamilyProfilesFocused.
		familyProfiles.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsFamilyProfilesFocused);

		// The editor of the profile opened from the list, or of a new one from Create.
		var familyNameEntry = new Entry { Placeholder = Strings.Common_Profile_DisplayName };
		familyNameEntry.SetBinding(Entry.TextProperty, static (AccountSettingsViewModel x) => x.NewFamilyProfileDisplayName);

		var ageGroupLabel = new Label();
		// The selected age group id is shown as text by the binding's default conversion.
		ageGroupLabel.SetBinding(Label.TextProperty, static (AccountSettingsViewModel x) => x.SelectedAgeGroupId);

		// The checkbox has no text of its own; the localized string is used only as its
		// AutomationId.
		var requirePinCheckBox = new CheckBox { AutomationId = Strings.UserPages_AccountSettings_RequirePin };
		requirePinCheckBox.SetBinding(CheckBox.IsCheckedProperty, static (AccountSettingsViewModel x) => x.RequirePin);

		var pinEntry = new Entry { IsPassword = true, Placeholder = Strings.UserPages_AccountSettings_EnterPin };
		pinEntry.SetBinding(Entry.TextProperty, static (AccountSettingsViewModel x) => x.NewProfilePin);

		var confirmPinEntry = new Entry { IsPassword = true, Placeholder = Strings.UserPages_AccountSettings_ConfirmPin };
		confirmPinEntry.SetBinding(Entry.TextProperty, static (AccountSettingsViewModel x) => x.ConfirmProfilePin);

		var pins = new VerticalStackLayout { pinEntry, confirmPinEntry };
		// The checkbox and this stack both bind RequirePin, so ticking the box shows the two PIN
		// entries at once.
		pins.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.RequirePin);

		var pinErrorLabel = new Label();
		pinErrorLabel.SetBinding(Label.TextProperty, static (AccountSettingsViewModel x) => x.PinValidationError);

		var kaiCheckBox = new CheckBox { AutomationId = Strings.UserPages_AccountSettings_AIEnabled };
		kaiCheckBox.SetBinding(CheckBox.IsCheckedProperty, static (AccountSettingsViewModel x) => x.KaiEnabled);

		var saveFamilyProfileButton = new Button { Text = Strings.UserPages_AccountSettings_SaveProfile };
		saveFamilyProfileButton.SetBinding(Button.CommandProperty, "SaveFamilyProfileCommand");

		var cancelFamilyProfileButton = new Button { Text = Strings.Common_Actions_Cancel };
		cancelFamilyProfileButton.SetBinding(Button.CommandProperty, "CancelFamilyProfileCommand");

		var familyProfileEditor = new VerticalStackLayout
		{
			familyNameEntry,
			ageGroupLabel,
			CreateAgeGroupButton(AgeGroupId.Child, Strings.UserPages_AccountSettings_ZendaviaKid),
			CreateAgeGroupButton(AgeGroupId.Teen, Strings.UserPages_AccountSettings_ZendaviaTeen),
			CreateAgeGroupButton(AgeGroupId.Adult, Strings.UserPages_AccountSettings_ZendaviaAdult),
			requirePinCheckBox,
			pins,
			pinErrorLabel,
			kaiCheckBox,
			saveFamilyProfileButton,
			cancelFamilyProfileButton,
		};
		// The editor has its own focus flag, separate from the one that shows the profile list.
		familyProfileEditor.SetBinding(VisualElement.IsVisibleProperty, static (AccountSettingsViewModel x) => x.IsFamilyProfileEditFocused);

		// The order of the children here is the top-to-bottom order on screen.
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
			CreateSolreliolerButton(0),
			CreateSolreliolerButton(1),
			CreateSolreliolerButton(2),
			volumeLabel,
			volumeSlider,
			muteButton,
			mutedIndicator,
			familyProfilesButton,
			familyProfiles,
			familyProfileEditor,
		};

		// Each button binds the same command and passes its own entry of Solreliolers as the parameter.
		static Button CreateSolreliolerButton(int index)
		{
			var button = new Button();
			// For example, CreateSolreliolerButton(1) binds its parameter to "Solreliolers[1]",
			// which is the second entry, and still sends it to the shared command.
			button.SetBinding(Button.CommandProperty, "SetSelectedSolreliolerCommand");
			button.SetBinding(Button.CommandParameterProperty, $"Solreliolers[{index}]");
			return button;
		}

		static Button CreateAgeGroupButton(AgeGroupId ageGroupId, string text)
		{
			// Unlike the focus button above, this passes the AgeGroupId enum value itself as the
			// parameter; there are three buttons, for Child, Teen and Adult.
			var button = new Button { Text = text, CommandParameter = ageGroupId };
			button.SetBinding(Button.CommandProperty, "SelectAgeGroupCommand");
			return button;
		}
	}
}
