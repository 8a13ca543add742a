/*
 * Checks that a name's length is between 3 and 20 inclusive by reusing LengthAttribute, and
 * replaces its default error text with a message that states both bounds.
 */
using System.ComponentModel.DataAnnotations;

namespace Zendavia.Shared.Attributes.Validation;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
public class LibraryFilterNameAttribute : LengthAttribute
{
    private const int MIN_LENGTH = 3;
    private const int MAX_LENGTH = 20;
    
    public LibraryFilterNameAttribute(): base(MIN_LENGTH, MAX_LENGTH)
    {
        // The message is built from the constants, so it stays correct if either bound changes.
        ErrorMessage = $"Name must be between {MIN_LENGTH} and {MAX_LENGTH} characters";
    }
}
