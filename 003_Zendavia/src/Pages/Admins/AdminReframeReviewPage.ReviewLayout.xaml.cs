/*
 * Builds the admin reframe review screen in code and ties it to an AdminReframeReviewViewModel.
 * The constructor makes the view model the page's BindingContext and installs the built layout as
 * Content. The controls pick that view model up through inherited binding context and bind to it
 * with compiled lambda paths. Buttons invoke the view model's commands, while the pickers, editor
 * and entry write input back through two-way bindings. Each time the page appears it asks the view
 * model to load, but only when the guard conditions hold.
 */
using CommunityToolkit.Maui.Converters;
using CommunityToolkit.Maui.Views;
using Zendavia.Controls.Layout;
using Zendavia.Shared.Domain;
using Zendavia.Shared.Dtos.v1.Admins.Entitlement;
using Zendavia.Shared.Dtos.v1.Admins.Reframe;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class AdminReframeReviewPage : CoreContentPage
{
    public AdminReframeReviewPage(AdminReframeReviewViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
        // Assigned after InitializeComponent, so this code-built tree replaces any content the
        // XAML set.
        Content = BuildReviewLayout();
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // All four conditions must hold. A non-admin, a null RenderId or a load already running
        // skips the call, so showing the page again during a load does not start a second
        // overlapping one.
        if (BindingContext is AdminReframeReviewViewModel vm && vm.IsAdmin && vm.RenderId is not null && !vm.IsLoading)
        {
            await vm.OnAppearingCommand.ExecuteAsync(null);
        }
    }

    /// <summary>
    /// Static and holding no view model reference: every binding below names only a path, which
    /// resolves once the tree sits under the page and inherits its BindingContext.
    /// </summary>
    private static View BuildReviewLayout()
    {
        var playbackPicker = new Picker { ItemsSource = new[] { "sbs", "9x16", "16x9", "source" } };
        // The playback picker offers the playbacks the XAML's buttons name and binds its selection;
        // ShowPlaybackCommand acts on whatever is selected here.
        playbackPicker.SetBinding(Picker.SelectedItemProperty, static (AdminReframeReviewViewModel vm) => vm.SelectedPlayback, BindingMode.TwoWay);

        var showPlaybackButton = new Button { Text = "Show" };
        showPlaybackButton.SetBinding(Button.CommandProperty, static (AdminReframeReviewViewModel vm) => vm.ShowPlaybackCommand);
        // The parameter is read from the picker itself. Because its selection is also bound
        // two-way to SelectedPlayback, both carry the same value; picking "9x16" sends "9x16" to
        // the command.
        showPlaybackButton.SetBinding(Button.CommandParameterProperty, static (Picker picker) => picker.SelectedItem, source: playbackPicker);

        var player = new MediaElement { HeightRequest = 360 };
        player.SetBinding(MediaElement.SourceProperty, static (AdminReframeReviewViewModel vm) => vm.PlaybackUrl);

        var segmentLabel = new Label();
        segmentLabel.SetBinding(Label.TextProperty, static (AdminReframeReviewViewModel vm) => vm.SegmentText);

        var heldReasonsLabel = new Label();
        heldReasonsLabel.SetBinding(Label.TextProperty, static (AdminReframeReviewViewModel vm) => vm.HeldReasonsText);

        var gatesLabel = new Label();
        gatesLabel.SetBinding(Label.TextProperty, static (AdminReframeReviewViewModel vm) => vm.GatesText);

        var decisionsView = new CollectionView();
        decisionsView.SetBinding(ItemsView.ItemsSourceProperty, static (AdminReframeReviewViewModel vm) => vm.SelectedRender.Decisions, BindingMode.TwoWay);
        // IsNotNullConverter turns SelectedRender into a bool. With no render selected, the
        // decisions list is hidden instead of being shown empty.
        decisionsView.SetBinding(VisualElement.IsVisibleProperty, static (AdminReframeReviewViewModel vm) => vm.SelectedRender, converter: new IsNotNullConverter());

        var noteEditor = new Editor { Placeholder = "Note" };
        noteEditor.SetBinding(Editor.TextProperty, static (AdminReframeReviewViewModel vm) => vm.Note, BindingMode.TwoWay);

        var approveButton = new Button { Text = "Approve" };
        approveButton.SetBinding(Button.CommandProperty, static (AdminReframeReviewViewModel vm) => vm.ApproveCommand);

        var rejectButton = new Button { Text = "Reject" };
        rejectButton.SetBinding(Button.CommandProperty, static (AdminReframeReviewViewModel vm) => vm.RejectCommand);

        var pullButton = new Button { Text = "Pull" };
        pullButton.SetBinding(Button.CommandProperty, static (AdminReframeReviewViewModel vm) => vm.PullCommand);

        var holdPicker = new Picker();
        holdPicker.SetBinding(Picker.ItemsSourceProperty, static (AdminReframeReviewViewModel vm) => vm.Holds);
        // The choices come from Holds, and the hold the admin picks is pushed back into HoldToSet.
        holdPicker.SetBinding(Picker.SelectedItemProperty, static (AdminReframeReviewViewModel vm) => vm.HoldToSet, BindingMode.TwoWay);

        var holdReasonEntry = new Entry { Placeholder = "Reason" };
        holdReasonEntry.SetBinding(Entry.TextProperty, static (AdminReframeReviewViewModel vm) => vm.HoldReason, BindingMode.TwoWay);

        var setHoldButton = new Button { Text = "Set hold" };
        setHoldButton.SetBinding(Button.CommandProperty, static (AdminReframeReviewViewModel vm) => vm.SetHoldCommand);

        var clearHoldButton = new Button { Text = "Clear hold" };
        clearHoldButton.SetBinding(Button.CommandProperty, static (AdminReframeReviewViewModel vm) => vm.ClearHoldCommand);

        var loadingIndicator = new ActivityIndicator();
        loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, static (AdminReframeReviewViewModel vm) => vm.IsLoading, BindingMode.TwoWay);
        loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, static (AdminReframeReviewViewModel vm) => vm.IsLoading, BindingMode.TwoWay);

        // The ScrollView lets the tall column, including the 360-unit player, scroll on short
        // screens. The order of Children sets the top-to-bottom order on screen.
        return new ScrollView
        {
            Content = new VerticalStackLayout
            {
                Spacing = 8,
                Padding = 16,
                Children =
                {
                    new HorizontalStackLayout { Spacing = 8, Children = { playbackPicker, showPlaybackButton } },
                    player,
                    segmentLabel,
                    heldReasonsLabel,
                    gatesLabel,
                    decisionsView,
                    noteEditor,
                    new HorizontalStackLayout { Spacing = 8, Children = { approveButton, rejectButton, pullButton } },
                    new HorizontalStackLayout { Spacing = 8, Children = { holdPicker, holdReasonEntry, setHoldButton, clearHoldButton } },
                    loadingIndicator,
                },
            },
        };
    }
}
