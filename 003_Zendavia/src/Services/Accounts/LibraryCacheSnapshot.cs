/*
 * Wraps a single LibraryCacheScope value in an immutable record.
 */
using LormeDor.Domain.Models;

namespace Zendavia.Services.Accounts;

public sealed record LibraryCacheSnapshot(LibraryCacheScope Scope);
