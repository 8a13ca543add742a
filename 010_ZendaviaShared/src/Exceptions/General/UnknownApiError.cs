/*
 * API error with the fixed code UnknownError, deriving straight from ApiError.
 */
namespace Zendavia.Shared.Exceptions.General;

public class UnknownApiError() : ApiError("UnknownError");
