using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>
///     Generic API result class to reduce boilerplate checking responses from Web API.
/// </summary>
/// <typeparam name="T"></typeparam>
public partial class ApiResult<T> : ZendaviaPresentationObject
{
    /// <summary>
    ///     The result data.
    /// </summary>
    [ObservableProperty] private T? data;

    /// <summary>
    ///     Indicates whether the query was a success in the remote API.
    /// </summary>
    [ObservableProperty] private bool success;

    /// <summary>
    ///     If the query was not a success, this will provide a better error message.
    /// </summary>
    [ObservableProperty] private ApiError? error;

    /// <summary>
    /// Private so results are made only through SuccessResult or FailureResult.
    /// </summary>
    private ApiResult(T? data, bool success, ApiError? error = null)
    {
        this.data = data;
        this.success = success;
        this.error = error;
    }

    /// <summary>
    ///     Returns a new ApiResult with the Success flag set and populated with the <see cref="Data" />
    /// </summary>
    public static ApiResult<T> SuccessResult(T data)
    {
        return new ApiResult<T>(data, true);
    }

    /// <summary>
    ///     Returns a new ApiResult with the Success flag set false, and Data property set to <value>null</value>
    /// </summary>
    public static ApiResult<T> FailureResult(ApiError error)
    {
        // Keeps the supplied code and detail only when a detail is present; the error is copied,
        // not shared.
        if (error is not null && !string.IsNullOrEmpty(error.ErrorDetail))
        {
            // Data is default(T) on failure, null for reference types.
            return new ApiResult<T>(default, false, new ApiError(error.ErrorCode, error.ErrorDetail));
        }

        // Covers a null error or an empty detail: keeps any code, or empty, and substitutes a
        // generic message, so Error is never null on failure.
        return new ApiResult<T>(default, false, new ApiError(error?.ErrorCode ?? string.Empty, "An unknown error occured"));
    }
}
