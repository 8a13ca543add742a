/*
 * Commands a migration run carries: Migrate (1) or DropCatalog (2).
 */
namespace Zendavia.Shared.Domain.Enums;

public enum MigrationRunCommand
{
    Migrate = 1,
    DropCatalog = 2
}
