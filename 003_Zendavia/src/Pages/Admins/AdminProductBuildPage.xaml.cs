/*
 * Tracks which of two search boxes is in use and records it in KeysInUse. Loading the page hooks
 * the text and focus events of seven entry boxes to one focus handler, and unloading unhooks the
 * same pairs. Every event reruns the same check, so KeysInUse reflects the latest event. It holds
 * a search key only while that box has focus and the view model enables that search, and None
 * otherwise.
 */
using Zendavia.Controls.Layout;
using Zendavia.ViewModels.Admins;

namespace Zendavia.Pages.Admins;

public partial class AdminProductBuildPage : CoreContentPage
{
    /// <summary>
    /// Each subscription here is matched by a removal in OnUnloaded. A new box needs both lines, or
    /// its handlers stay attached after unload.
    /// </summary>
    protected override void OnLoaded()
    {
        base.OnLoaded();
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
        // The game search is checked before the product build search. A null sender, lost focus,
        // any other box, a view model flag that is off, or no AdminProductBuildViewModel bound all
        // fall through to None. For example, focusing UploadVersionEntryBox clears a GameSearch
        // key.
        if (sender != null && VMWhen(a => a.IsFocusGames && Equals(GameSearchEntryBox, sender) && e))
            ResetAndMarkUse(AppKeys.GameSearch);
        else if (sender != null && VMWhen(a => a.IsFocusProductBuilds && Equals(ProductBuildSearchEntryBox, sender) && e))
            ResetAndMarkUse(AppKeys.ProductBuildSearch);
        else
            ResetAppKeys();
    }

    /// <summary>
    /// Typing in a box is handled as its focus: its key stays marked while it holds focus.
    /// </summary>
    private void OnTextEntryBoxChanged(object? sender, TextChangedEventArgs e) =>
        OnTextEntryBoxFocusChanged(sender, sender is VisualElement { IsFocused: true });

    /// <summary>The search whose entry box is in use, or None.</summary>
    public AppKeys KeysInUse { get; private set; }

    /// <summary>
    /// This returns false without running the condition when the BindingContext is not an
    /// AdminProductBuildViewModel.
    /// </summary>
    private bool VMWhen(Func<AdminProductBuildViewModel, bool> condition) =>
        BindingContext is AdminProductBuildViewModel viewModel && condition(viewModel);

    private void ResetAndMarkUse(AppKeys keys)
    {
        ResetAppKeys();
        KeysInUse = keys;
    }

    private void ResetAppKeys() => KeysInUse = AppKeys.None;

    /// <summary>
    /// None is the default value, so KeysInUse starts as None until a search box first qualifies.
    /// </summary>
    public enum AppKeys
    {
        None,
        GameSearch,
        ProductBuildSearch
    }
}
