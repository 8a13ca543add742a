/*
 * Carries a single numeric Id.
 */
namespace Zendavia.Shared.Dtos.v1;

public class UserRequestDto
{
    public long Id { get; set; }
}
