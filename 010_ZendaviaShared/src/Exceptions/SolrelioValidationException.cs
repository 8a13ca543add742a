namespace Zendavia.Shared.Exceptions;

/// <summary>
/// Carries only a message; no error code is attached.
/// </summary>
public class SolrelioValidationException : Exception
{
    public SolrelioValidationException(string message) : base(message)
    {
    }

}

/// <summary>
/// Exception that indicates the request may be retried after a delay.
/// </summary>
public class RetryAfterException : ZendaviaException
{
    /// <summary>
    /// Optional hint for clients to determine when retrying is appropriate.
    /// </summary>
    public TimeSpan? RetryAfter { get; }

    /// <summary>
    /// Has no inner exception; retryAfter may be null when no delay hint is known.
    /// </summary>
    public RetryAfterException(
        Enums.SolrelioErrorCode errorCode,
        string errorDetail,
        TimeSpan? retryAfter,
        bool shouldReport
    ) : base(errorCode, errorDetail, null, shouldReport)
    {
        RetryAfter = retryAfter;
    }
}
