/*
 * Reports an issued registration code by request ID and a delivery string.
 */
namespace Zendavia.Shared.Dtos.v1;

public class RegistrationCodeIssuedDto
{
    public required Guid RequestId { get; set; }

    public required string Delivery { get; set; }
}
