/*
 * Parental rating bodies: ESRB (1) and CERO (2).
 */
namespace Zendavia.Shared.Domain.Enums.EntityIds;

public enum ParentalRatingBodyId
{
    ESRB = 1,
    CERO = 2
}
