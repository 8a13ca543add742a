/*
 * Exception carrying an Error; without a diagnostic its message is Error.Message, or Error.Code
 * when that is null, while diagnostic overloads use the given text.
 */
namespace Zendavia.Shared.BuildingBlocks.Errors;

public abstract class KnownException : Exception
{
    public Error Error { get; }
    protected KnownException(Error error, Exception? innerException) : base(error.Message ?? error.Code, innerException) => Error = error;
    public KnownException(Error error) : this(error, innerException: null) { }
    protected KnownException(Error error, string diagnostic) : base(diagnostic) => Error = error;
    protected KnownException(Error error, string diagnostic, Exception innerException) : base(diagnostic, innerException) => Error = error;
}
