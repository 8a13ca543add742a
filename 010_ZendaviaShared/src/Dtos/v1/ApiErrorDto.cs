namespace Zendavia.Shared.Dtos.v1;

/// <summary>
/// An error body as the API returns it: the error itself sits under Error.
/// </summary>
public class ApiErrorDto
{
    public ApiErrorDetailDto? Error { get; set; }
}

public class ApiErrorDetailDto
{
    public string ErrorCode { get; set; } = string.Empty;

    public string? ErrorDetail { get; set; }
}
