/*
 * Positional record for creating a contact from a name, list names, reach handles and optional
 * custom fields.
 */
namespace Zendavia.Shared.Dtos.Front;

public sealed record FrontCreateContactRequest(
    string                 Name,
    List<string>           ListNames,
    List<FrontHandle>      Handles,
    FrontCustomFields?     CustomFields);
