using LormeDor.Core.Repositories;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Zendavia.Services.Abstractions;
using Zendavia.StateManagement;

namespace Zendavia.Services.Accounts;

/// <summary>
/// Invalidates the library cache that <see cref="LibraryCache"/> keeps for the signed-in profile.
/// Only the owned library is cached; the gifted library is always read from the server, so there
/// is nothing to drop for it.
/// </summary>
public sealed class LibraryCacheService : ILibraryCacheService
{
    private readonly IRepository _repository;
    private readonly IUserSession _userSession;
    private readonly ILogger<LibraryCacheService> _logger;

    public LibraryCacheService(IRepository repository, IUserSession userSession, ILogger<LibraryCacheService> logger)
    {
        _repository = repository;
        _userSession = userSession;
        _logger = logger;
    }

    public void Invalidate(LibraryCacheScope scope)
    {
        if (scope != LibraryCacheScope.Library || _userSession.CurrentUser is null)
            return;

        // Taken now, so a profile switch during the removal cannot redirect it.
        var accountId = _userSession.AccountId;
        var profileId = _userSession.ProfileId;
        _ = RemoveAsync(accountId, profileId);
    }

    private async Task RemoveAsync(Guid accountId, Guid profileId)
    {
        try
        {
            await _repository.ExecuteAsync(context => context.LibraryCacheScopes
                .Where(cached => cached.AccountId == accountId && cached.ProfileId == profileId)
                .ExecuteDeleteAsync());
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "Library cache invalidation failed");
        }
    }
}
