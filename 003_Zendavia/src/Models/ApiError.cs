/*
 * Bindable pair of error code and detail carried by failed ApiResult instances. Both default to
 * empty strings when the parameterless constructor is used.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models
{
    /// <summary>
    ///     Error class returned on ApiResult failures
    /// </summary>
    public partial class ApiError : ZendaviaPresentationObject
    {
        [ObservableProperty] private string errorCode = string.Empty;

        [ObservableProperty] private string errorDetail = string.Empty;

        public ApiError()
        {
        }

        /// <summary>
        /// Assigns through the generated properties, so change notifications are raised.
        /// </summary>
        public ApiError(string code, string message)
        {
            ErrorCode = code;
            ErrorDetail = message;
        }
    }
}
