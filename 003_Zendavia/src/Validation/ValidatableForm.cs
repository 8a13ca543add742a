/*
 * Base for forms built from ValidatableObject fields. The constructor collects those fields by
 * reflection, Validate runs each one's own rules, and subclasses turn the validated values into an
 * entity.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Reflection;

namespace Zendavia.Validation;

public abstract class ValidatableForm<TEntity> : ObservableObject
{
    public abstract TEntity GetValidatedEntity();

    private const BindingFlags fieldFlags =
        BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    private readonly List<IValidatable> validatableFields = [];

    public ValidatableForm()
    {
        // This runs in the base constructor, after derived field initializers but before derived
        // constructor bodies, so fields assigned only in a constructor body are still null and get
        // skipped.
        IEnumerable<FieldInfo> fields = GetType()
                                       .GetFields(fieldFlags)
                                       .Where(f => f.FieldType.IsGenericType &&
                                               f.FieldType.GetGenericTypeDefinition() == typeof(ValidatableObject<>));

        foreach (FieldInfo? field in fields)
        {
            object? fieldValue = field.GetValue(this);

            if (fieldValue != null)
            {
                validatableFields.Add((IValidatable)fieldValue);
            }
        }
    }

    public bool Validate()
    {
        return Validate(false);
    }

    /// <summary>
    /// Unless told to stop early, every field is validated so each one updates its own error
    /// display, even after an earlier failure.
    /// </summary>
    public bool Validate(bool stopAfterFirstError)
    {
        if (validatableFields.Count == 0)
        {
            return true;
        }

        var result = true;

        foreach (IValidatable field in validatableFields)
        {
            if (!field.Validate())
            {
                if (stopAfterFirstError)
                {
                    return false;
                }

                result = false;
            }
        }

        return result;
    }
}
