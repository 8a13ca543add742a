using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class AdminProductBuildPage : CoreContentPage
{
    /// <summary>
    /// The view model comes from the app's service container, so the page never constructs its own
    /// and shares whatever lifetime that registration gives.
    /// </summary>
    public AdminProductBuildPage() : base(LormeDor.Services.Resolve<AdminProductBuildViewModel>())
    {
        InitializeComponent();
    }

    protected override void OnLoaded()
    {
        base.OnLoaded();
        // Every entry box shares the same two handlers; a box added to the page needs a line here
        // and a matching line in OnUnloaded.
        GameSearchEntryBox.TextChanged += OnTextEntryBoxChanged;
        GameSearchEntryBox.FocusChanged += OnTextEntryBoxFocusChanged;
        ProductBuildSearchEntryBox.TextChanged += OnTextEntryBoxChanged;
        ProductBuildSearchEntryBox.FocusChanged += OnTextEntryBoxFocusChanged;
        CancelUploadEntryBox.TextChanged += OnTextEntryBoxChanged;
        CancelUploadEntryBox.FocusChanged += OnTextEntryBoxFocusChanged;
        UploadVersionEntryBox.TextChanged += OnTextEntryBoxChanged;
        UploadVersionEntryBox.FocusChanged += OnTextEntryBoxFocusChanged;
        VersionSearchEntryBox.TextChanged += OnTextEntryBoxChanged;
        VersionSearchEntryBox.FocusChanged += OnTextEntryBoxFocusChanged;
        UploadDirectoryPathEntryBox.TextChanged += OnTextEntryBoxChanged;
        UploadDirectoryPathEntryBox.FocusChanged += OnTextEntryBoxFocusChanged;
        UploadExecutablePathEntryBox.TextChanged += OnTextEntryBoxChanged;
        UploadExecutablePathEntryBox.FocusChanged += OnTextEntryBoxFocusChanged;
    }

    protected override void OnUnloaded()
    {
        base.OnUnloaded();
        // Detaching mirrors OnLoaded one for one, so a reloaded page does not invoke each handler
        // twice.
        GameSearchEntryBox.TextChanged -= OnTextEntryBoxChanged;
        GameSearchEntryBox.FocusChanged -= OnTextEntryBoxFocusChanged;
        ProductBuildSearchEntryBox.TextChanged -= OnTextEntryBoxChanged;
        ProductBuildSearchEntryBox.FocusChanged -= OnTextEntryBoxFocusChanged;
        CancelUploadEntryBox.TextChanged -= OnTextEntryBoxChanged;
        CancelUploadEntryBox.FocusChanged -= OnTextEntryBoxFocusChanged;
        UploadVersionEntryBox.TextChanged -= OnTextEntryBoxChanged;
        UploadVersionEntryBox.FocusChanged -= OnTextEntryBoxFocusChanged;
        VersionSearchEntryBox.TextChanged -= OnTextEntryBoxChanged;
        VersionSearchEntryBox.FocusChanged -= OnTextEntryBoxFocusChanged;
        UploadDirectoryPathEntryBox.TextChanged -= OnTextEntryBoxChanged;
        UploadDirectoryPathEntryBox.FocusChanged -= OnTextEntryBoxFocusChanged;
        UploadExecutablePathEntryBox.TextChanged -= OnTextEntryBoxChanged;
        UploadExecutablePathEntryBox.FocusChanged -= OnTextEntryBoxFocusChanged;
    }

    private void OnTextEntryBoxFocusChanged(object? sender, bool e)
    {
        // A key is marked only when the view model has that list focused, the sender is its search
        // box and focus was gained; losing focus or focusing any other box falls through to
        // ResetAppKeys.
        if (sender != null && VMWhen(a => a.IsFocusGames && Equals(GameSearchEntryBox, sender) && e))
            ResetAndMarkUse(AppKeys.GameSearch);
        else if (sender != null && VMWhen(a => a.IsFocusProductBuilds && Equals(ProductBuildSearchEntryBox, sender) && e))
            ResetAndMarkUse(AppKeys.ProductBuildSearch);
        else
            ResetAppKeys();
    }
}
