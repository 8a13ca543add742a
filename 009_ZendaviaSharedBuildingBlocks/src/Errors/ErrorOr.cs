/*
 * Carries either a success or an Error: ErrorOrNoResult holds the flag and error, and ErrorOr<T>
 * adds a value. Implicit conversions let a method return an Error or a T directly, and the
 * nullability attributes let callers use Error or Value without null warnings after testing
 * IsSuccess.
 */
using System.Diagnostics.CodeAnalysis;

namespace Zendavia.Shared.BuildingBlocks.Errors;

public record ErrorOrNoResult
{
    /// <summary>
    /// Because this is private protected, only these factories and ErrorOr&lt;T&gt; can pair the
    /// flag with an error.
    /// </summary>
    private protected ErrorOrNoResult(bool isSuccess, Error? error)
    {
        IsSuccess = isSuccess;
        _error = error;
    }

    public static implicit operator ErrorOrNoResult(Error error) => Failure(error);

    [MemberNotNullWhen(false, nameof(Error))]
    public virtual bool IsSuccess { get; }

    private readonly Error? _error;
    public virtual Error? Error
    {
        get => _error;
    }

    public static ErrorOrNoResult Success() => new(true, null);
    public static ErrorOrNoResult Failure(Error error) => new(false, error);
}

public sealed record ErrorOr<T> : ErrorOrNoResult
{
    private ErrorOr(T value) : base(isSuccess: true, error: null) => _value = value;
    private ErrorOr(Error error) : base(isSuccess: false, error) { }

    public static implicit operator ErrorOr<T>(T value) => new(value);
    public static implicit operator ErrorOr<T>(Error error) => new(error);

    [MemberNotNullWhen(true, nameof(Value))]
    [MemberNotNullWhen(false, nameof(Error))]
    public override bool IsSuccess => base.IsSuccess;

    /// <summary>
    /// Stays default on failure, so reading Value then returns default rather than throwing.
    /// </summary>
    private readonly T _value = default!;
    public T Value
    {
        get => _value;
    }

    public override Error? Error
    {
        get => base.Error;
    }

    public static ErrorOr<T> Success(T value) => new(value);
    public static new ErrorOr<T> Failure(Error error) => new(error);
}
