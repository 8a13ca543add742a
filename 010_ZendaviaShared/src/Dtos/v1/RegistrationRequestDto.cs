/*
 * A registration request with its ID, email, birth date and email hash, all of which are required.
 */
namespace Zendavia.Shared.Dtos.v1;

public class RegistrationRequestDto
{
    public required Guid Id { get; set; }
    public required string Email { get; set; }
    public required DateOnly BirthDate { get; set; }
    public required string EmailHash { get; set; }
}
