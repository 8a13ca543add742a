/*
 * Loads gaming genres from the public API once and keeps them in a dictionary keyed by genre id.
 * EnsureLoadedAsync shares one lazily started fetch among all callers, and each returned DTO is
 * merged in by id.
 */
using Zendavia.ApiClients;
using Zendavia.Models;
using Zendavia.Services.Abstractions;
using Mapster;
using MapsterMapper;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Zendavia.Services;

/// <summary>
/// Persists and provides access to gaming genres.
/// Fetches data on first <see cref="EnsureLoadedAsync"/> call, cached thereafter.
/// </summary>
public class GamingGenreService : ZendaviaServiceBase, IGamingGenreService
{
    private readonly Dictionary<long, GamingGenre> _genres = new();
    private readonly IMapper _mapper;
    private readonly IPublicApiClient _publicApiClient;

    /// <summary>
    /// Each read wraps the live dictionary in a new read-only view rather than copying it.
    /// </summary>
    public ReadOnlyDictionary<long, GamingGenre> Genres => new ReadOnlyDictionary<long, GamingGenre>(_genres);

    private Lazy<Task> _loadTask;

    public GamingGenreService(
        ILogger<GamingGenreService> logger,
        IMapper mapper,
        IPublicApiClient publicApiClient)
        : base(logger)
    {
        _mapper = mapper;
        _publicApiClient = publicApiClient;
        _loadTask = new Lazy<Task>(FetchAllAsync);
    }

    public Task EnsureLoadedAsync() => _loadTask.Value;

    private async Task FetchAllAsync()
    {
        try
        {
            var response = await _publicApiClient.GetGenres();
            if (!response.IsSuccessful || response.Content == null)
                return;

            // An empty list, like a failed response, completes the load without changing the
            // dictionary and without a later retry.
            if (response.Content.Count == 0)
                return;

            foreach (var dto in response.Content)
                UpsertGenre(dto);
        }
        catch
        {
            // Only an exception resets the Lazy, so the next EnsureLoadedAsync call starts a new
            // fetch.
            _loadTask = new Lazy<Task>(FetchAllAsync);
            throw;
        }
    }

    private void UpsertGenre(Shared.Dtos.v1.GamingGenreDto dto)
    {
        // An id seen before keeps its existing object and only takes the new name. If an id
        // appears twice in the same response, the later name wins.
        if (_genres.TryGetValue(dto.Id, out var existing))
        {
            // Update the existing name
            existing.Name = dto.Name;
            return;
        }

        _genres.Add(dto.Id, _mapper.Map<GamingGenre>(dto));
    }
}
