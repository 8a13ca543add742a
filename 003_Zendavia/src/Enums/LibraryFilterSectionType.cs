/*
 * Kinds of library filter section: platform, genre, metadata or subscription.
 */
namespace Zendavia.Enums;

public enum LibraryFilterSectionType
{
    Platform,
    Genre,
    Metadata,
    Subscription
}
