#nullable enable

using LormeDor.Domain.Models;
using System.Collections.Generic;
using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts;

/// <summary>
/// Represents a locally persisted page of games and total results for the current key entry.
/// </summary>
/// <param name="Items">
/// The loaded games for the requested page.
/// </param>
/// <param name="TotalCount">
/// The total number of games available for the current result set.
/// </param>
public sealed record LocalGamePageResult(
	IReadOnlyList<LocalGame> Items,
	int TotalCount) : IZendaviaEntity;
