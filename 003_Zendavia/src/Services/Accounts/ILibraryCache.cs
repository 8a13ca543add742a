using Zendavia.Models.Accounts.Inventories;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts;

public interface ILibraryCache
{
	/// <summary>
	/// Returns the games saved by an earlier SaveAsync, so the library can show before launchers
	/// report in.
	/// </summary>
	Task<List<InventoryGame>?> LoadAsync(CancellationToken cancellationToken = default);

	/// <summary>
	/// Builds the snapshot from the given games without writing anything; call SaveAsync to keep them.
	/// </summary>
	LibraryCacheSnapshot? CreateSnapshot(IReadOnlyList<InventoryGame> games);

	Task SaveAsync(LibraryCacheSnapshot snapshot, CancellationToken cancellationToken = default);
}
