/*
 * Pairs a registration request ID with its hash; both are required.
 */
namespace Zendavia.Shared.Dtos.v1;

public class RegistrationHandoffDto
{
    public required Guid RequestId { get; set; }
    public required string RequestHash { get; set; }
}
