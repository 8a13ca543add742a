/*
 * Holds one form field's value and the rules that check it, and exposes the outcome as observable
 * properties for binding. Validate replaces Errors with a new collection of the messages from
 * failing rules. It then derives IsValid, IsError and FirstError from that collection. With no
 * rules, the field counts as valid.
 */
using Zendavia.Validation.Rules;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;

namespace Zendavia.Validation;

public partial class ValidatableObject<T> : ObservableObject, IValidatable
{
    [ObservableProperty]
    private T value;
    [ObservableProperty]
    private bool isValid;
    [ObservableProperty]
    private bool isError;
    [ObservableProperty]
    private ObservableCollection<string> errors;
    [ObservableProperty]
    private string firstError;

    public ValidatableObject(T initialValue)
    {
        Value = initialValue;
        IsValid = true;
        Errors = [];
        FirstError = "";
        Validations = [];
    }

    public object Data
    {
        get => Value!;
        // Assigning an object that is not a T throws on the cast.
        set => Value = (T)value;
    }

    public List<IValidationRule<T>> Validations { get; }

    public bool Validate()
    {
        if (Validations.Count == 0)
        {
            Errors = [];
            FirstError = "";
            IsValid = true;
            IsError = false;
        }
        else
        {
            Errors = new(
                Validations.Where(v => !v.Check(Value))
                           .Select(v => v.ValidationMessage));

            IsValid = !Errors.Any();
            IsError = !IsValid;
            FirstError = Errors.FirstOrDefault() ?? "";
        }

        return IsValid;
    }
}
