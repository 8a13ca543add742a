/*
 * Marks a class for registration against the given interface, with the lifetime fixed to Singleton
 * through the base attribute.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Shared.Attributes.Services;

public class RegisterSingletonServiceAttribute: RegisterServiceAttribute
{
    public RegisterSingletonServiceAttribute(Type interfaceType) : base(ServiceLifetime.Singleton, interfaceType)
    {
    }
}
