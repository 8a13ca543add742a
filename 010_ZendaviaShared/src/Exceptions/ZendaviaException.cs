/*
 * Exception carrying a SolrelioErrorCode, optional detail and a report flag. Its Message is the
 * code's name, so a call with no arguments gives "UnknownError", and the flag defaults to true.
 */
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Exceptions;

public class ZendaviaException(
    SolrelioErrorCode errorCode = SolrelioErrorCode.UnknownError,
    string? errorDetail = null,
    Exception? innerException = null,
    bool shouldReport = true
)
    : Exception(errorCode.ToString(), innerException)
{
    public SolrelioErrorCode ErrorCode { get; private set; } = errorCode;

    public string? ErrorDetail { get; private set; } = errorDetail;

    /// <summary>
    /// Whether the exception should be reported.
    /// </summary>
    public bool ShouldReport { get; private set; } = shouldReport;
}
