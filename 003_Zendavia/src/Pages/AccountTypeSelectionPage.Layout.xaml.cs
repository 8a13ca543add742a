/*
 * Builds the account-type selection page in code as a four-row grid holding a header, two plan
 * cards that act as buttons, a confirm button and an error label. Each card takes one view-model
 * flag name, and that same path drives its radio image, its feature-icon tints and a stroke
 * trigger on its border. Card taps and the confirm button run view-model commands. Static
 * resources are looked up on the page first and then application-wide, so every key used must
 * exist when the layout is built.
 */
using System.Collections.Generic;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Pages.Abstractions;
using Zendavia.ViewModels;

using AppStrings = Zendavia.Resources.Strings.Strings;

namespace Zendavia.Pages;

public partial class AccountTypeSelectionPage : CoreContentPage
{
    private void InitializeComponent()
    {
        SetValue(ControlTemplateProperty, FindStaticResource("PlainTemplate"));
        SetValue(PageBase.AllowUnderShellNavProperty, false);
        ScrollBarVisible = ScrollBarVisibility.Never;

        // Header
        var heading = new Label
        {
            HorizontalOptions = LayoutOptions.Center,
            StyleClass = new List<string> { "Title_Label1" },
            Text = AppStrings.UserPages_AccountTypeSelection_ChooseAccount
        };

        var subheading = new Label
        {
            HorizontalOptions = LayoutOptions.Center,
            StyleClass = new List<string> { "Base_Label2" },
            Text = AppStrings.UserPages_AccountTypeSelection_SelectExperience
        };
        subheading.SetDynamicResource(Label.TextColorProperty, "Gray300");

        var header = new VerticalStackLayout
        {
            Margin = new Thickness(0, 0, 0, 0),
            HorizontalOptions = LayoutOptions.Center,
            Spacing = 8
        };
        Grid.SetRow(header, 0);
        header.Children.Add(new Image
        {
            Margin = new Thickness(0, 0, 0, 0),
            Source = ImageSource.FromFile("zendavia_plus_text_inline.png"),
            HeightRequest = 50,
            WidthRequest = 250
        });
        header.Children.Add(heading);
        header.Children.Add(subheading);

        // Standard plan card
        var standardSelected = nameof(AccountTypeSelectionViewModel.IsStandardSelected);

        var freeLabel = new Label
        {
            FontAttributes = FontAttributes.Bold,
            StyleClass = new List<string> { "Base_Label2" },
            Text = AppStrings.UserPages_AccountTypeSelection_Free
        };
        freeLabel.SetValue(Label.TextColorProperty, FindStaticResource("Gray400"));

        var standardTitle = new Label
        {
            StyleClass = new List<string> { "Title_Label3" },
            FontSize = 24,
            Text = "Zendavia"
        };

        var standardDescription = new Label
        {
            Margin = new Thickness(0, 0, 0, 10),
            StyleClass = new List<string> { "Base_Label1" },
            Text = AppStrings.UserPages_AccountTypeSelection_EverythingYouNeed
        };
        standardDescription.SetValue(Label.TextColorProperty, FindStaticResource("Gray400"));

        var standardDivider = new Rectangle { HeightRequest = 2 };
        standardDivider.SetValue(Shape.FillProperty, FindStaticResource("Gray400"));

        var standardFeatures = new VerticalStackLayout
        {
            Spacing = 12,
            Margin = new Thickness(0, 10, 0, 0)
        };
        AddFeatureRow(standardFeatures, AppStrings.UserPages_AccountTypeSelection_AccessLibrary, standardSelected);
        AddFeatureRow(standardFeatures, AppStrings.UserPages_AccountTypeSelection_BasicRecommendations, standardSelected);
        AddFeatureRow(standardFeatures, AppStrings.UserPages_AccountTypeSelection_SingleUser, standardSelected);
        AddFeatureRow(standardFeatures, AppStrings.UserPages_AccountTypeSelection_StandardSupport, standardSelected);
        AddFeatureRow(standardFeatures, AppStrings.UserPages_AccountTypeSelection_BrowseKollections, standardSelected);
        AddFeatureRow(standardFeatures, AppStrings.UserPages_AccountTypeSelection_BasicAiChat, standardSelected, smallText: false);
        AddFeatureRow(standardFeatures, AppStrings.UserPages_AccountTypeSelection_PartnerApps, standardSelected);
        var accessGames = AddFeatureRow(standardFeatures, AppStrings.UserPages_AccountTypeSelection_AccessGames, standardSelected);
        accessGames.Icon.VerticalOptions = LayoutOptions.Start;
        accessGames.Caption.WidthRequest = 250;
        accessGames.Caption.MaxLines = 2;

        var standardDetails = new VerticalStackLayout
        {
            Spacing = 5,
            Margin = new Thickness(10, 0, 10, 0)
        };
        Grid.SetRow(standardDetails, 1);
        standardDetails.Children.Add(freeLabel);
        standardDetails.Children.Add(standardTitle);
        standardDetails.Children.Add(standardDescription);
        standardDetails.Children.Add(standardDivider);
        standardDetails.Children.Add(standardFeatures);

        var standardGrid = new Grid
        {
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(new GridLength(25)),
                new RowDefinition(GridLength.Star)),
            HeightRequest = 380,
            WidthRequest = 300
        };
        standardGrid.Children.Add(CreateSelectionRadio(standardSelected));
        standardGrid.Children.Add(standardDetails);

        var standardBorder = new Border
        {
            Padding = new Thickness(5),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) },
            StrokeThickness = 2,
            Content = standardGrid
        };
        standardBorder.SetDynamicResource(VisualElement.BackgroundColorProperty, "Background");
        standardBorder.SetDynamicResource(Border.StrokeProperty, "Gray300");
        AddSelectedStrokeTrigger(standardBorder, standardSelected);

        var standardButton = new ContentButton
        {
            AutomationId = "AccountType_Standard_Btn",
            Content = standardBorder
        };
        standardButton.SetBinding(ContentButton.CommandProperty, nameof(AccountTypeSelectionViewModel.SelectStandardCommand));

        // Plus plan card
        var plusSelected = nameof(AccountTypeSelectionViewModel.IsPlusSelected);

        var plusBackground = new Image
        {
            Margin = new Thickness(0),
            Aspect = Aspect.AspectFill
        };
        plusBackground.SetDynamicResource(VisualElement.StyleProperty, "PlusBackground");

        var recommendedBadge = new Border
        {
            Padding = new Thickness(12, 0, 12, 0),
            HorizontalOptions = LayoutOptions.Center,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(20) },
            Content = new Label
            {
                StyleClass = new List<string> { "Base_Label1" },
                FontAttributes = FontAttributes.Bold,
                Text = AppStrings.Common_Misc_Recommended,
                TextColor = Colors.Black,
                VerticalTextAlignment = TextAlignment.Center
            }
        };
        Grid.SetRow(recommendedBadge, 0);
        recommendedBadge.SetDynamicResource(VisualElement.BackgroundColorProperty, "Primary");

        var premiumLabel = new Label
        {
            FontAttributes = FontAttributes.Bold,
            StyleClass = new List<string> { "Base_Label2" },
            TextTransform = TextTransform.Uppercase,
            Text = AppStrings.UserPages_AccountTypeSelection_Premium
        };
        premiumLabel.SetDynamicResource(Label.TextColorProperty, "Primary");

        var plusSpan = new Span
        {
            Text = AppStrings.Common_ZendaviaPlus_Plus,
            FontSize = 24
        };
        plusSpan.SetDynamicResource(Span.TextColorProperty, "Primary");

        var plusTitle = new Label
        {
            StyleClass = new List<string> { "Title_Label3" },
            FontSize = 24,
            FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span { Text = AppStrings.Common_AppName, FontSize = 24 },
                    new Span { Text = " ", FontSize = 24 },
                    plusSpan
                }
            }
        };

        var plusDescription = new Label
        {
            Margin = new Thickness(0, 0, 0, 10),
            StyleClass = new List<string> { "Base_Label1" },
            Text = AppStrings.UserPages_AccountTypeSelection_UltimateExperience
        };
        plusDescription.SetValue(Label.TextColorProperty, FindStaticResource("Gray400"));

        var plusDivider = new Rectangle { HeightRequest = 2 };
        plusDivider.SetDynamicResource(Shape.FillProperty, "Primary");

        var plusFeatures = new VerticalStackLayout
        {
            Spacing = 12,
            Margin = new Thickness(0, 10, 0, 0)
        };
        AddFeatureRow(plusFeatures, AppStrings.UserPages_AccountTypeSelection_EverythingZendavia, plusSelected);
        AddFeatureRow(plusFeatures, AppStrings.UserPages_AccountTypeSelection_KaiAssistant, plusSelected);
        AddFeatureRow(plusFeatures, AppStrings.UserPages_AccountTypeSelection_CurseForgeSupport, plusSelected);
        AddFeatureRow(plusFeatures, AppStrings.UserPages_AccountTypeSelection_FamilyProfiles, plusSelected);
        AddFeatureRow(plusFeatures, AppStrings.UserPages_AccountTypeSelection_ProChat, plusSelected);
        AddFeatureRow(plusFeatures, AppStrings.UserPages_AccountTypeSelection_PremiumUI, plusSelected);

        var plusDetails = new VerticalStackLayout
        {
            Spacing = 5,
            Margin = new Thickness(10, 0, 10, 0)
        };
        Grid.SetRow(plusDetails, 1);
        plusDetails.Children.Add(premiumLabel);
        plusDetails.Children.Add(plusTitle);
        plusDetails.Children.Add(plusDescription);
        plusDetails.Children.Add(plusDivider);
        plusDetails.Children.Add(plusFeatures);

        var plusContent = new Grid
        {
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(new GridLength(25)),
                new RowDefinition(GridLength.Star)),
            Padding = new Thickness(5)
        };
        plusContent.Children.Add(recommendedBadge);
        plusContent.Children.Add(CreateSelectionRadio(plusSelected));
        plusContent.Children.Add(plusDetails);

        var plusGrid = new Grid
        {
            HeightRequest = 390,
            WidthRequest = 310
        };
        plusGrid.Children.Add(plusBackground);
        plusGrid.Children.Add(plusContent);

        var plusBorder = new Border
        {
            BackgroundColor = Colors.Transparent,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) },
            StrokeThickness = 2,
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            Content = plusGrid
        };
        plusBorder.SetDynamicResource(Border.StrokeProperty, "Gray300");
        AddSelectedStrokeTrigger(plusBorder, plusSelected);

        var plusButton = new ContentButton
        {
            AutomationId = "AccountType_Plus_Btn",
            Content = plusBorder
        };
        plusButton.SetBinding(ContentButton.CommandProperty, nameof(AccountTypeSelectionViewModel.SelectPlusCommand));

        var plans = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Spacing = 10
        };
        Grid.SetRow(plans, 1);
        plans.Children.Add(standardButton);
        plans.Children.Add(plusButton);

        // Confirmation and error
        var confirmButton = new Button
        {
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(0, 5, 0, 10),
            AutomationId = "AccountTypeSelection_Confirm_Btn",
            HorizontalOptions = LayoutOptions.Center,
            TextColor = Colors.Black,
            StyleClass = new List<string> { "Button1" },
            Text = AppStrings.UserPages_AccountTypeSelection_SelectAccount,
            WidthRequest = 150
        };
        Grid.SetRow(confirmButton, 2);
        confirmButton.SetBinding(Button.CommandProperty, nameof(AccountTypeSelectionViewModel.ConfirmSelectionCommand));
        confirmButton.SetDynamicResource(VisualElement.StyleProperty, "HomePlayButton");

        var errorLabel = new Label
        {
            Margin = new Thickness(0, 15, 0, 0),
            AutomationId = "AccountTypeSelection_Error_Label",
            HorizontalOptions = LayoutOptions.Center,
            StyleClass = new List<string> { "Error_Label1" }
        };
        Grid.SetRow(errorLabel, 3);
        errorLabel.SetBinding(Label.TextProperty, nameof(AccountTypeSelectionViewModel.ErrorMessage));

        var root = new Grid
        {
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto))
        };
        root.SetValue(VisualElement.StyleProperty, FindStaticResource("GenericGridSingular"));
        root.Children.Add(header);
        root.Children.Add(plans);
        root.Children.Add(confirmButton);
        root.Children.Add(errorLabel);

        Content = root;
    }

    /// <summary>
    /// Returns the value as it is at lookup, so properties set through it do not follow later
    /// resource changes, unlike those set with SetDynamicResource.
    /// </summary>
    private object FindStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;

        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;

        // Throwing makes a missing key fail while the page is being built instead of leaving a
        // property unset.
        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }

    private static TogglableImage CreateSelectionRadio(string selectedPath)
    {
        var radio = new TogglableImage
        {
            HorizontalOptions = LayoutOptions.End,
            HeightRequest = 25,
            WidthRequest = 25
        };
        radio.SetValue(TogglableImage.DefaultSourceProperty, "radio_unchecked.png");
        radio.SetValue(TogglableImage.ToggledSourceProperty, "radio_checked.png");
        // Toggle and tint bind to the same flag, so the checked image and the Primary tint switch
        // together.
        radio.SetBinding(TogglableImage.ToggleEnabledProperty, selectedPath);
        radio.SetBinding(TogglableImage.TintEnabledProperty, selectedPath);
        radio.SetDynamicResource(TogglableImage.TintColorProperty, "Primary");
        return radio;
    }

    /// <summary>
    /// Returns the icon and caption so a caller can restyle one row, as the games row does with top
    /// alignment and a two-line caption.
    /// </summary>
    private (TintableImage Icon, Label Caption) AddFeatureRow(VerticalStackLayout list, string text, string selectedPath, bool smallText = true)
    {
        var icon = new TintableImage
        {
            HeightRequest = 18,
            WidthRequest = 18
        };
        icon.SetValue(TintableImage.DefaultColorProperty, FindStaticResource("Gray400"));
        icon.SetValue(Image.SourceProperty, ImageSource.FromFile("check_circle_outline.png"));
        icon.SetDynamicResource(TintableImage.TintColorProperty, "Primary");
        icon.SetBinding(TintableImage.TintEnabledProperty, selectedPath);

        var caption = new Label
        {
            StyleClass = new List<string> { "Base_Label2" },
            Text = text,
            VerticalOptions = LayoutOptions.Center
        };
        // Passing false keeps the size from the style class instead of 12.
        if (smallText)
            caption.FontSize = 12;

        var row = new HorizontalStackLayout { Spacing = 10 };
        row.Children.Add(icon);
        row.Children.Add(caption);
        list.Children.Add(row);

        return (icon, caption);
    }

    private static void AddSelectedStrokeTrigger(Border border, string selectedPath)
    {
        var trigger = new DataTrigger(typeof(Border))
        {
            Binding = new Binding(selectedPath),
            Value = "True"
        };
        trigger.Setters.Add(new Setter
        {
            Property = Border.StrokeProperty,
            Value = new Microsoft.Maui.Controls.Internals.DynamicResource("Primary")
        });
        // While the flag matches, the setter shows a Primary stroke; once it stops matching, the
        // trigger restores the Gray300 stroke.
        border.Triggers.Add(trigger);
    }
}
