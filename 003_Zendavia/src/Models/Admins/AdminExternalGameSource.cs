using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Shared.Constants;

namespace Zendavia.Models.Admins;

/// <summary>
/// A separated representation of external game source data, for operating
/// on a group of external source metadata in the admin panel.
/// </summary>
public partial class AdminExternalGameSource : ZendaviaPresentationObject
{
	/// <summary>
	/// Fixed month-first two-digit-year format, e.g. 2024-03-05 shows as "03/05/24", whatever the
	/// user's locale.
	/// </summary>
	public string CreatedDateString => CreatedDate.ToString("MM/dd/yy");
	public string UpdatedDateString => UpdatedDate.ToString("MM/dd/yy");
	/// <summary>
	/// Derived from GameSourceId but not listed for change notification, so bindings may not
	/// refresh when the id changes.
	/// </summary>
	public string SourceName => ProductSourceTypes.IdToDisplayName(GameSourceId);

	[ObservableProperty]
	private long id;

	[ObservableProperty]
	private DateTime createdDate;

	[ObservableProperty]
	private DateTime updatedDate;

	/// <summary>
	/// Starts at 1 rather than 0, so a new record already points at a source id.
	/// </summary>
	[ObservableProperty]
	private long gameSourceId = 1;

	[ObservableProperty]
	private string externalId = string.Empty;
}
