/*
 * Game exposed for navigation through its read-only id and parental rating.
 */
namespace Zendavia.Models.Abstractions;

public interface INavigableGame
{
    long Id { get; }
    ParentalRating Rating { get; }
}
