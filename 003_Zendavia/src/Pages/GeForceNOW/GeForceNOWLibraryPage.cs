using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Microsoft.Maui.Controls.Internals;
using Zendavia.ViewModels.GeForceNOW;
namespace Zendavia.Pages.GeForceNOW;

public partial class GeForceNOWLibraryPage : CoreContentPage
{
	// Named parts of the page that InitializeComponent builds.
	private GeForceNOWLibraryPage GeForceLibrary;
	private Grid LeftColumn;
	private ContentButton ClearFiltersButton;
	private ScrollView LibraryFilterScroll;
	private AdaptiveCollectionView MainCollection;

	public GeForceNOWLibraryPage(GeForceNOWLibraryViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}

	/// <summary>Item template of the saved filters list.</summary>
	private sealed class SavedFilterItemTemplate
	{
		internal GeForceNOWLibraryPage root = null!;

		internal object LoadDataTemplate() => new SavedFilterTemplate().LoadDataTemplate();
	}

	/// <summary>Item template of the suggested filters list; shown like saved filters.</summary>
	private sealed class SuggestedFilterItemTemplate
	{
		internal GeForceNOWLibraryPage root = null!;

		internal object LoadDataTemplate() => new SavedFilterTemplate().LoadDataTemplate();
	}

	/// <summary>Item template of the games collection: one GeForce NOW card per game.</summary>
	private sealed class LibraryCardTemplate
	{
		internal GeForceNOWLibraryPage root = null!;

		internal object LoadDataTemplate() => new GeForceNowCardTemplate().LoadDataTemplate();
	}

	private sealed partial class GeForceNowCardTemplate
	{
		/// <summary>
		/// Each card created from the template gets its own name scope, so element names stay
		/// separate between cards.
		/// </summary>
		internal object LoadDataTemplate()
		{
			GeForceNowCardLite obj = new GeForceNowCardLite();
			NameScope nameScope = new NameScope();
			NameScope.SetNameScope(obj, nameScope);
			return obj;
		}
	}
}
