/*
 * Entity pairing a required identifier with an optional initialization identifier.
 */
using Zendavia.Mvvm;

namespace Zendavia.Models;

public class ShellIdentity : IZendaviaEntity
{
    public required long Identifier { get; init; }
    public long? InitializationIdentifier { get; init; }
}
