/*
 * Genre link update on DtoBase, holding only the genre id.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class UpdateZendaviaGamingGenreDto : DtoBase
{
    public long GamingGenreId { get; set; }
}
