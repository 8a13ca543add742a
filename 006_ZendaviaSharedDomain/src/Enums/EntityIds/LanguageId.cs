/*
 * Language ids: English (1) and Japanese (2).
 */
namespace Zendavia.Shared.Domain.Enums.EntityIds;

public enum LanguageId
{
    English = 1,
    Japanese = 2
}
