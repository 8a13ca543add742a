/*
 * SearchBar is a search box control whose text, results and actions are all bindable properties,
 * so a page or view model drives it through bindings. Each change to SearchContent either clears
 * and hides the results when the text is empty, or trims trailing whitespace, records that term in
 * FrozenSearchContent and runs the bound Search command with it. FrozenSearchContent then rebuilds
 * the no-results message, and a new SearchResults collection recomputes HasSearchResults and
 * whether the panel shows. Setting IsOpened to false resets the text, and completing the entry
 * hands the raw text to AdvancedSearch.
 */
namespace Zendavia.Controls.CustomControls;

using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Zendavia.Models.Search.Gamers;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SearchBar : ContentView
{
    public SearchBar()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Exposes the inner entry as a plain VisualElement, so outside code can reach it without using
    /// the XAML field.
    /// </summary>
    public VisualElement SearchTarget => this.SearchEntry;

    public static readonly BindableProperty SearchContentProperty = BindableProperty.Create(
        propertyName: nameof(SearchContent),
        returnType: typeof(string),
        declaringType: typeof(SearchBar),
        defaultValue: string.Empty,
        propertyChanged: OnSearchChanged
    );

    public string SearchContent
    {
        get => (string)this.GetValue(SearchContentProperty);
        set => this.SetValue(SearchContentProperty, value);
    }

    public static readonly BindableProperty FrozenSearchContentProperty = BindableProperty.Create(
        propertyName: nameof(FrozenSearchContent),
        returnType: typeof(string),
        declaringType: typeof(SearchBar),
        defaultValue: string.Empty,
        propertyChanged: OnFrozenSearchContentChanged
    );

    private static void OnFrozenSearchContentChanged(BindableObject bindable, object oldValue, object newValue)
    {
        SearchBar _this = (SearchBar)bindable;
        var _newValue = newValue as string ?? string.Empty;

        // Only this callback writes NoResultsSearchText, because its setter is private. The term
        // is quoted before formatting, so "halo" fills the resource's placeholder as 'halo'.
        _this.NoResultsSearchText = string.Format(Zendavia.Resources.Strings.Strings.PublicPages_GameSearch_NoResults, "'" + _newValue + "'");
    }

    public string FrozenSearchContent
    {
        get => (string)this.GetValue(FrozenSearchContentProperty);
        set => this.SetValue(FrozenSearchContentProperty, value);
    }

    public static readonly BindableProperty NoResultsSearchTextProperty = BindableProperty.Create(
        propertyName: nameof(NoResultsSearchText),
        returnType: typeof(string),
        declaringType: typeof(SearchBar),
        defaultValue: string.Empty
    );

    public string NoResultsSearchText
    {
        get => (string)this.GetValue(NoResultsSearchTextProperty);
        private set => this.SetValue(NoResultsSearchTextProperty, value);
    }

    public static readonly BindableProperty SearchResultsVisibleProperty = BindableProperty.Create(
        propertyName: nameof(SearchResultsVisible),
        returnType: typeof(bool),
        declaringType: typeof(SearchBar),
        defaultValue: false
    );

    public bool SearchResultsVisible
    {
        get => (bool)this.GetValue(SearchResultsVisibleProperty);
        set => this.SetValue(SearchResultsVisibleProperty, value);
    }

    public static readonly BindableProperty HasSearchResultsProperty = BindableProperty.Create(
        propertyName: nameof(HasSearchResults),
        returnType: typeof(bool),
        declaringType: typeof(SearchBar),
        defaultValue: false
        );

    public bool HasSearchResults
    {
        get => (bool)this.GetValue(HasSearchResultsProperty);
        set => this.SetValue(HasSearchResultsProperty, value);
    }

    public static readonly BindableProperty SearchResultsProperty = BindableProperty.Create(
        propertyName: nameof(SearchResults),
        returnType: typeof(ObservableCollection<QuickSearch>),
        declaringType: typeof(SearchBar),
        defaultValue: new ObservableCollection<QuickSearch>()
        ,
        propertyChanged: OnSearchResultsChanged
    );

    /// <summary>
    /// Runs on every change to SearchContent, including each keystroke from the two-way Entry
    /// binding. An empty value hides the panel and empties the bound results in place: a new
    /// collection set here would outrank the binding, and later results would never arrive.
    /// </summary>
    private static void OnSearchChanged(BindableObject bindable, object oldValue, object newValue)
    {
        SearchBar _this = (SearchBar)bindable;

        // Whitespace-only text is not empty, so it takes the else branch. For example, "   " trims
        // to an empty string, and Search still runs with that empty string.
        if (string.IsNullOrEmpty(_this.SearchContent))
        {
            _this.SearchResultsVisible = false;
            _this.SearchResults.Clear();
            _this.HasSearchResults = false;
        }
        else
        {
            var _newValue = newValue as string;

            // Only trailing whitespace is removed. For example, "  zelda  " becomes "  zelda".
            _newValue = _newValue?.TrimEnd() ?? string.Empty;

            // This is set before Search runs, so the no-results message already names the term
            // whose results will arrive next.
            _this.FrozenSearchContent = _newValue;

            // Search is called without a null check, so it must be bound before any non-empty text
            // arrives.
            _this.Search.Execute(_newValue);
        }
    }

    private static void OnSearchResultsChanged(BindableObject bindable, object oldValue, object newValue)
    {
        SearchBar _this = (SearchBar)bindable;

        // A BindableProperty callback fires only when the collection instance is replaced. Items
        // added to the same collection do not update HasSearchResults here.
        _this.HasSearchResults = _this.SearchResults.Count > 0;

        // Update the Search Results Visiblity based upon whether any search 
        // criteria actually exists - A user can enter  spaces, hit enter etc.
        // and we detect these values changing to then make a search without
        // any SearchContent.
        if (string.IsNullOrEmpty(_this.SearchContent))
        {
            _this.SearchResultsVisible = false;
        }
        else
        {
            _this.SearchResultsVisible = true;
        }
    }

    public ObservableCollection<QuickSearch> SearchResults
    {
        get => (ObservableCollection<QuickSearch>)this.GetValue(SearchResultsProperty);
        set => this.SetValue(SearchResultsProperty, value);
    }

    public static readonly BindableProperty IsOpenedProperty = BindableProperty.Create(
        propertyName: nameof(IsOpened),
        returnType: typeof(bool),
        declaringType: typeof(SearchBar),
        defaultValue: false,
        propertyChanged: OnIsOpenedChanged
    );

    /// <summary>
    /// Closing clears the box, so the bar opens again empty with its results hidden.
    /// </summary>
    private static void OnIsOpenedChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // Opening the bar (true) changes nothing; only closing clears the text.
        if (!(bool)newValue)
        { ((SearchBar)bindable).SearchContent = string.Empty; }
    }

    public bool IsOpened
    {
        get => (bool)this.GetValue(IsOpenedProperty);
        set => this.SetValue(IsOpenedProperty, value);
    }

    public static readonly BindableProperty SearchProperty = BindableProperty.Create(
        propertyName: nameof(Search),
        returnType: typeof(ICommand),
        declaringType: typeof(SearchBar)
    );

    public ICommand Search
    {
        get => (ICommand)this.GetValue(SearchProperty);
        set => this.SetValue(SearchProperty, value);
    }

    public static readonly BindableProperty AdvancedSearchProperty = BindableProperty.Create(
        propertyName: nameof(AdvancedSearch),
        returnType: typeof(ICommand),
        declaringType: typeof(SearchBar)
    );

    public ICommand AdvancedSearch
    {
        get => (ICommand)this.GetValue(AdvancedSearchProperty);
        set => this.SetValue(AdvancedSearchProperty, value);
    }

    public static readonly BindableProperty SelectResultProperty = BindableProperty.Create(
        propertyName: nameof(SelectResult),
        returnType: typeof(ICommand),
        declaringType: typeof(SearchBar)
    );

    public ICommand SelectResult
    {
        get => (ICommand)this.GetValue(SelectResultProperty);
        set => this.SetValue(SelectResultProperty, value);
    }

    /// <summary>
    /// This handler sends AdvancedSearch the untrimmed SearchContent, unlike OnSearchChanged, which
    /// trims before running Search.
    /// </summary>
    private void SearchCompleted(object sender, EventArgs e)
    {
        // Whitespace-only text passes this check and is still sent to AdvancedSearch.
        if (string.IsNullOrEmpty(this.SearchContent))
        { return; }

        this.AdvancedSearch.Execute(this.SearchContent);
        // The results panel is hidden after AdvancedSearch is started, so the quick results no
        // longer show once a full search has been requested.
        this.SearchResultsVisible = false;
    }
}
