using Zendavia.Models;
using Zendavia.Shared.Contracts.Common;
using Zendavia.Shared.Dtos.v1;

namespace Zendavia.Extensions;

public static class PaginationFilterExtensions
{
	/// <summary>
	/// Stamps a <see cref="PaginationFilter"/> from the wire response envelope
	/// returned by the server.
	/// </summary>
	public static void ApplyFrom<T>(this PaginationFilter filter, PaginationDto<T> dto)
		where T : class
	{
		// Counts are always copied, but the page size is kept unless the server sends a positive
		// value; a size of 0 would break paging math.
		filter.TotalCount = dto.TotalCount;
		filter.TotalPages = dto.TotalPages;
		if (dto.PageSize > 0)
			filter.PageSize = dto.PageSize;
	}

	/// <summary>
	/// Unlike the DTO overload, this one also copies the page number and copies the page size even
	/// when it is zero.
	/// </summary>
	public static void ApplyFrom<T>(this PaginationFilter filter, PaginatedResponse<T> response)
	{
		filter.TotalCount = response.TotalItems;
		filter.TotalPages = response.TotalPages;
		filter.PageNumber = response.PageNumber;
		filter.PageSize = response.PageSize;
	}
}
