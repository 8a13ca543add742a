/*
 * Ties the admin query page to its view model: each appearance asks the load command to run, and
 * sort-order changes become move requests unless a load is running.
 */
using System;
using Zendavia.Controls.Layout;
using Zendavia.Exceptions;
using Zendavia.Models.Admins;
using Zendavia.Resources;
using Zendavia.Services;
using Zendavia.Services.Admins;
using Zendavia.Services.Abstractions;
using Zendavia.ViewModels.Admins;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Pages.Admins;

public partial class KaiQueryPage : CoreContentPage {
  /// <summary>
  /// A direct cast, so a binding context of another type throws rather than yielding null.
  /// </summary>
  private KaiQueryViewModel Model => (KaiQueryViewModel) BindingContext;

  /// <summary>
  /// Resolved from the app container on first access, then cached in the field below.
  /// </summary>
  private IAdminsKaiQueryService QueryService => _queryService ??=
    App.Services.GetRequiredService<IAdminsKaiQueryService>();
  private IAdminsKaiQueryService? _queryService;

  private IZendaviaDialogService DialogService => _dialogService ??= App.Services.GetRequiredService<IZendaviaDialogService>();
  private IZendaviaDialogService? _dialogService;

  protected override void OnAppearing() {
    base.OnAppearing();

    // Load content if not already loaded
    this.Model.LoadContentCommand.TryExecute();
  }

  private void SortOrderChanged(object? sender, SortOrderEventArgs e) {
    // Don't save when loading
    if (this.Model.Loading) return;

    // The index and new sort order travel to the command as one tuple.
    this.Model.MoveCommand.TryExecute((e.Index, e.NewSortOrder));
  }
}
