/*
 * Connects the page's buttons to its page model: each command either asks the model for work or
 * opens, fills or reverts the editor. Creating a set shows an error on failure, or opens the
 * editor on the new set. Editing, enabling and archiving all take the set passed as the command
 * parameter.
 */
using System;
using System.Collections.Immutable;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Clients.Admins;
using Zendavia.Controls.Layout;
using Zendavia.Focus;
using Zendavia.Models.Admins.KollectionSets;
using Zendavia.Models.Search.Gamers;
using Zendavia.Services.AppState;
using Zendavia.Services.KreatorsForListings;
using Zendavia.Services.Navigation;
using Zendavia.Services.Selinas;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;

namespace Zendavia.Pages.Admins;

public partial class AdminKollectionSetsPage : CoreContentPage
{
	public AdminKollectionSetsPage() : base()
	{
	}
	
	public ICommand ExpressCommand { get; }
	public ICommand EditCommand { get; }
	public ICommand ForegoCommand { get; }
	
	public ICommand EnableCommand { get; }
	public ICommand ArchiveCommand { get; }
	
	public AdminKollectionSetsPage(
		Zendavia.Radio.Radio radio,
		AdminKollectionSetsPageModel model) : this()
	{
		InitializeComponent();
		BindingContext = model;
		// Kept in a field so OnAppearing can start the search later.
		this.model = model;
		
		ExpressCommand = new AsyncRelayCommand(async () =>
		{
			var result = await model.ExpressNewKollectionAsync();
			// An error is shown on failure; only a result holding an express value opens the
			// editor.
			if (result.DidFail(out var error))
			{
				SetErrorMessage(error);
			}
			else if (result.Is(out var express))
			{
				SetSeeingEditor(express.Set);
			}
		});
		
		EditCommand = new Command((object? context) =>
		{
			// Parameters that are not an AdminKollectionSet are ignored, as in the enable and
			// archive commands.
			if (context is not AdminKollectionSet set)
				return;
			
			SetCachedSeeingEditor(set);
		});
		
		ForegoCommand = new Command(() =>
		{
			RevertEditor();
		});
		
		EnableCommand = new Command((object? context) =>
		{
			if (context is not AdminKollectionSet set)
				return;
			// The record copy flips Enabled, so a set with Enabled true opens in the editor as
			// false.
			SetCachedSeeingEditor(set with { Enabled = !set.Enabled });
		});
		
		ArchiveCommand = new Command((object? context) =>
		{
			if (context is not AdminKollectionSet set)
				return;
			model.CacheArchive(set);
		});
	}

	protected override void OnAppearing()
	{
		// The search runs on the thread pool without being awaited, so the page shows before
		// results arrive.
		Task.Run(() => model.SearchAsync());
	}
}
