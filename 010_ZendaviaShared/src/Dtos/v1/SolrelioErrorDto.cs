using Zendavia.Shared.Enums;
using Zendavia.Shared.Exceptions;

namespace Zendavia.Shared.Dtos.v1;

public class SolrelioErrorDto
{
    public SolrelioErrorCode ErrorCode { get; set; }

    public string? ErrorDetail { get; set; }

    /// <summary>
    /// A parameterless build reports UnknownError with no detail.
    /// </summary>
    public SolrelioErrorDto()
    {
        ErrorCode = SolrelioErrorCode.UnknownError;
    }

    /// <summary>
    /// Only a ZendaviaException passes its code and detail through; any other exception becomes
    /// UnknownError with no detail.
    /// </summary>
    public SolrelioErrorDto(Exception ex)
    {
        if (ex is ZendaviaException zendaviaException)
        {
            ErrorCode = zendaviaException.ErrorCode;
            ErrorDetail = zendaviaException.ErrorDetail;
        }
        else
            ErrorCode = SolrelioErrorCode.UnknownError;
    }
}
