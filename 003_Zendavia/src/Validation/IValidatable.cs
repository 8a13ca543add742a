/*
 * Contract for a value holder that validates its Data and reports validity, error state and the
 * first error message.
 */
namespace Zendavia.Validation;

public interface IValidatable
{
	object Data { get; set; }
	bool IsValid { get; }
	bool IsError { get; }
	string FirstError { get; }
	bool Validate();
}
