/*
 * Fetches the country list from the public API once and keeps it in memory. EnsureLoadedAsync
 * gives every caller the same lazily started task, so the request runs only on the first call.
 * Countries reads the backing list itself, so it shows items as they are added.
 */
using Zendavia.ApiClients;
using Zendavia.Clients;
using Zendavia.Models;
using Zendavia.Services.Abstractions;
using MapsterMapper;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services;

/// <summary>
/// Loads all <see cref="Country"/> records into a flat list on first access.
/// </summary>
public class CountryService : ZendaviaServiceBase, ICountryService
{
    private readonly List<Country> _countries = new();
    private readonly IMapper _mapper;
    private readonly IPublicApiClient _publicApiClient;

    public IReadOnlyList<Country> Countries => _countries;

    private Lazy<Task> _loadTask;

    public CountryService(
        ILogger<CountryService> logger,
        IMapper mapper,
        IPublicApiClient publicApiClient)
        : base(logger)
    {
        _mapper = mapper;
        _publicApiClient = publicApiClient;
        _loadTask = new Lazy<Task>(FetchAllAsync);
    }

    /// <summary>
    /// Concurrent callers await one shared fetch, because Lazy defaults to thread-safe single
    /// execution.
    /// </summary>
    public Task EnsureLoadedAsync() => _loadTask.Value;

    private async Task FetchAllAsync()
    {
        try
        {
            var response = await _publicApiClient.GetCountries();
            // A failed or empty response completes the task normally, so later calls do not retry.
            if (!response.IsSuccessful || response.Content == null)
                return;

            foreach (var dto in response.Content)
                _countries.Add(dto);
        }
        catch
        {
            // Only a thrown exception swaps in a fresh Lazy, which lets the next EnsureLoadedAsync
            // call try the request again.
            _loadTask = new Lazy<Task>(FetchAllAsync);
            throw;
        }
    }
}
