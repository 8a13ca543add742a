/*
 * Base class giving Refit services a logger and two helpers that fetch a paginated endpoint page
 * by page, up to the reported TotalPages. The caller's pageMap turns the shared PaginationFilter
 * into a query, and apiCall sends it. The map variant also converts each page's DTOs before
 * collecting them. Any failed or empty response ends the walk and returns an empty list, dropping
 * pages already read.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1;
using Microsoft.Extensions.Logging;
using Refit;

namespace Zendavia.Services.Abstractions;

/// <summary>
/// Base for services that talk to the Zendavia API through Refit.
/// </summary>
public class ZendaviaServiceBase
{
	protected readonly ILogger _logger;

	public ZendaviaServiceBase(ILogger logger)
	{
		_logger = logger;
	}


	/// <summary>
	/// Fetches all pages from a paginated endpoint.
	/// </summary>
	protected async Task<List<T>> GetAllPaginated<T>(
		Func<PaginationFilter, PaginationQuery> pageMap,
		Func<PaginationQuery, Task<IApiResponse<PaginationDto<T>>>> apiCall,
		int pageSize = 100) where T : class
	{
		var results = new List<T>();
		var pageNumber = 1;
		var hasMore = true;
		// One filter is reused and only PageNumber changes. pageMap runs right before each
		// request, so the query it returns carries the current page number.
		var filter = new PaginationFilter { PageSize = pageSize };

		while (hasMore)
		{
			filter.PageNumber = pageNumber;

			var response = await apiCall(pageMap(filter));
			// Each response is disposed at the end of its own loop iteration.
			using var _ = response;

			if (!response.IsSuccessful || response.Content == null)
			{
				_logger.LogWarning("Paginated API call failed: {StatusCode}",
					(int?)response.StatusCode);
				// An empty list is returned, not the pages gathered so far, so callers cannot tell
				// a failure from an endpoint with no items.
				return new List<T>();
			}

			results.AddRange(response.Content.Items);

			// Example: with TotalPages 3, pages 1, 2 and 3 are requested; after page 3 the check 3
			// < 3 fails and the loop stops. If TotalPages is 0, page 1 is still fetched once.
			if (pageNumber < response.Content.TotalPages)
				pageNumber++;
			else
				hasMore = false;
		}

		return results;
	}

	/// <summary>
	/// Fetches all pages from a paginated endpoint and maps each page to domain results.
	/// </summary>
	protected async Task<List<TResult>> GetAllPaginatedWithMap<TDto, TResult>(
		Func<PaginationFilter, PaginationQuery> pageMap,
		Func<PaginationQuery, Task<IApiResponse<PaginationDto<TDto>>>> apiCall,
		Func<List<TDto>, List<TResult>> map,
		int pageSize = 100) where TDto : class
	{
		var results = new List<TResult>();
		var pageNumber = 1;
		var hasMore = true;
		var filter = new PaginationFilter { PageSize = pageSize };

		while (hasMore)
		{
			filter.PageNumber = pageNumber;

			var response = await apiCall(pageMap(filter));
			using var _ = response;

			if (!response.IsSuccessful || response.Content == null)
			{
				_logger.LogWarning("Paginated API call failed: {StatusCode}",
					(int?)response.StatusCode);
				return new List<TResult>();
			}

			// map receives one page's item list at a time, and whatever it returns is appended.
			results.AddRange(map(response.Content.Items));

			if (pageNumber < response.Content.TotalPages)
				pageNumber++;
			else
				hasMore = false;
		}

		return results;
	}
}
