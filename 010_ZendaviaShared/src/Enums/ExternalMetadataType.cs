/*
 * External metadata kinds; Id, with value 1, is the only member, so 0 is undefined.
 */
namespace Zendavia.Shared.Enums;

public enum ExternalMetadataType
{
    Id = 1
}
