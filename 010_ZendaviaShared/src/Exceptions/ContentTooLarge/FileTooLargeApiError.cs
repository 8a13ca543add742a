/*
 * API error with the fixed code FileTooLarge, in the content-too-large group.
 */
namespace Zendavia.Shared.Exceptions.ContentTooLarge;

public class FileTooLargeApiError() : ContentTooLargeApiError("FileTooLarge");
