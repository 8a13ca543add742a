/*
 * Create body for an amount: integer Value and required Type.
 */
namespace Zendavia.Shared.Dtos.v1.Organizations;


public class CreateAmountDto
{
    public int Value { get; set; }
    public required string Type { get; set; }
}
