/*
 * Value-equal key combining an environment name with account and profile identifiers.
 */
namespace Zendavia.Environmental;

public readonly record struct StorageScope(
    string Environment,
    Guid AccountId,
    Guid ProfileId
);
