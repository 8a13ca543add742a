/*
 * Response envelope holding a single mod in Data, which may be null.
 */
namespace Zendavia.Shared.Dtos.Curseforge;

public class CurseforgeGameModResponse
{
    public CurseforgeGameModDto? Data { get; set; }
}
