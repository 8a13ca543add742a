/*
 * Validates a password in two ordered stages: first a length of 8 to 20 characters inclusive, then
 * at least one ASCII uppercase letter, one lowercase letter, one digit and one symbol from
 * !@#$%^&*. The first stage that fails returns its message, so a password that is too short
 * reports only the length problem. Four source-generated regexes, held in static fields, run the
 * character tests.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace Zendavia.Shared.Attributes.Validation;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
public sealed partial class ZendaviaPasswordAttribute:DataTypeAttribute
{
    private const int MIN_LENGTH = 8;
    private const int MAX_LENGTH = 20;

    public ZendaviaPasswordAttribute() : base(DataType.Password)
    {
    }

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // Any value that is not a string, including null, becomes null here and then fails the
        // length check.
        string? valueAsString = value as string;
        
        // Example: "Abc1!" has length 5 and fails here, while "Abcdefg1!" has length 9 and goes on
        // to the character checks.
        if (string.IsNullOrEmpty(valueAsString) || valueAsString.Length < MIN_LENGTH || valueAsString.Length > MAX_LENGTH)
        {
            return new ValidationResult($"Password length must be between {MIN_LENGTH} and {MAX_LENGTH} characters.");
        }

        if (!_hasUppercase.IsMatch(valueAsString) ||
            !_hasLowercase.IsMatch(valueAsString) ||
            !_hasNumber.IsMatch(valueAsString)    ||
            !_hasSpecial.IsMatch(valueAsString))
        {
            return new ValidationResult("Password must include at least one uppercase letter, one lowercase letter, one number, and one special character (!@#$%^&*).");
        }

        return ValidationResult.Success;
    }

    [GeneratedRegex(@"[A-Z]")]
    private static partial Regex HasUppercase();

    [GeneratedRegex(@"[a-z]")]
    private static partial Regex HasLowercase();

    /// <summary>
    /// \d matches any Unicode decimal digit, not only 0 to 9.
    /// </summary>
    [GeneratedRegex(@"\d")]
    private static partial Regex HasNumber();

    [GeneratedRegex(@"[!@#$%^&*]")]
    private static partial Regex HasSpecial();

    private static readonly Regex _hasUppercase = HasUppercase();
    private static readonly Regex _hasLowercase = HasLowercase();
    private static readonly Regex _hasNumber    = HasNumber();
    private static readonly Regex _hasSpecial   = HasSpecial();
}
