/*
 * Wraps a single RelationshipActionType value as the whole content of a relationship action
 * request.
 */
using Zendavia.Shared.Domain.Enums;
namespace Zendavia.Shared.Contracts.Relationships;

public sealed record RelationshipActionRequest(RelationshipActionType Action);
