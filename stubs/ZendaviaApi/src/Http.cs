// Stands in for the Zendavia backend's HTTP plumbing: JSON answers in each API version's form,
// error bodies, request bodies and the query forms Refit sends.
using System.Text.Json;
using Microsoft.AspNetCore.Http;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Enums;

namespace ZendaviaApi;

public static class Http
{
    public static IResult V1(object? value, int status = StatusCodes.Status200OK) =>
        Results.Json(value, ApiJson.V1, statusCode: status);

    public static IResult V2(object? value, int status = StatusCodes.Status200OK) =>
        Results.Json(value, ApiJson.V2, statusCode: status);

    /// <summary>
    /// An error body: <c>code</c> (what the app's SessionStateHandler reads on a 401) with the v1
    /// SolrelioErrorDto fields beside it (errorCode, errorDetail: what the app's ApiError reads).
    /// </summary>
    public static IResult Error(int status, string code, string detail) =>
        Results.Json(new { code, errorCode = code, errorDetail = detail }, ApiJson.V1, statusCode: status);

    public static IResult Error(int status, SolrelioErrorCode code, string detail) =>
        Error(status, code.ToString(), detail);

    public static IResult NotFound(string what) => Error(StatusCodes.Status404NotFound, SolrelioErrorCode.NotFound, $"{what} was not found.");

    /// <summary>Reads the JSON body, or null when it is missing or not the expected shape.</summary>
    public static async Task<T?> Body<T>(HttpContext ctx, JsonSerializerOptions options) where T : class
    {
        try
        {
            return await ctx.Request.ReadFromJsonAsync<T>(options);
        }
        catch (Exception e) when (e is JsonException or InvalidOperationException or NotSupportedException)
        {
            return null;
        }
    }

    /// <summary>The page Refit's flattened PaginationQuery asks for (PageNumber, PageSize), normalised
    /// as PaginationQuery's own constructor does.</summary>
    public static PaginationQuery Page(HttpContext ctx) =>
        new(Int(ctx, "PageNumber") ?? 1, Int(ctx, "PageSize") ?? 100);

    public static PaginationDto<T> Paginate<T>(IEnumerable<T> items, PaginationQuery page) where T : class
    {
        var all = items.ToList();
        return new PaginationDto<T>
        {
            TotalCount = all.Count,
            TotalPages = (all.Count + page.PageSize - 1) / page.PageSize,
            Page = page.PageNumber,
            PageSize = page.PageSize,
            Items = all.Skip((page.PageNumber - 1) * page.PageSize).Take(page.PageSize).ToList()
        };
    }

    public static string? Str(HttpContext ctx, string key)
    {
        var v = ctx.Request.Query[key].ToString();
        return string.IsNullOrEmpty(v) ? null : v;
    }

    public static int? Int(HttpContext ctx, string key) => int.TryParse(Str(ctx, key), out var v) ? v : null;

    public static bool? Bool(HttpContext ctx, string key) => bool.TryParse(Str(ctx, key), out var v) ? v : null;

    /// <summary>An enum from the query or path: by name (as Refit formats enums) or by number.</summary>
    public static TEnum? Enum<TEnum>(string? value) where TEnum : struct, System.Enum =>
        System.Enum.TryParse<TEnum>(value, ignoreCase: true, out var v) ? v : null;

    /// <summary>Every value of a repeated or comma-separated query key.</summary>
    public static List<string> Many(HttpContext ctx, string key) =>
        ctx.Request.Query[key].SelectMany(v => (v ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)).ToList();
}
