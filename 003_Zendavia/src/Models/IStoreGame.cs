/*
 * Store game with an id, an organization id, a name and two background image fields.
 */
namespace Zendavia.Models;

public interface IStoreGame
{
    long Id { get; set; }

    long OrganizationId { get; set; }

    string Name { get; set; }

    string Background { get; set; }

    string BackgroundTitleCard { get; set; }
}
