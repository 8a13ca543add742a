/*
 * Input that gives a Solrelio build's file name and checksum, both of which must be set.
 */
namespace Zendavia.Shared.Dtos.v1.Admins;

public class CreateSolrelioBuildDto
{
    public required string Checksum { get; set; }
    public required string FileName { get; set; }
}
