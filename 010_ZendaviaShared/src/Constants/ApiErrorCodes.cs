/*
 * Error code strings in which each constant's value is its own name through nameof. Renaming a
 * constant therefore also changes its string value, and any code that compares against the old
 * text would no longer match.
 */
namespace Zendavia.Shared.Constants;

public static class ApiErrorCodes
{
    public const string FeaturedKollectionMustExist = nameof(FeaturedKollectionMustExist);
    public const string FileTooLarge = nameof(FileTooLarge);
    public const string InvalidFileSignature = nameof(InvalidFileSignature);
    public const string InvalidFileType = nameof(InvalidFileType);
    public const string InvalidGenre = nameof(InvalidGenre);
    public const string InvalidSortOrder = nameof(InvalidSortOrder);
    public const string MissingFile = nameof(MissingFile);
    public const string NotFound = nameof(NotFound);
    public const string RequiresFormData = nameof(RequiresFormData);
    public const string UnknownError = nameof(UnknownError);
}
