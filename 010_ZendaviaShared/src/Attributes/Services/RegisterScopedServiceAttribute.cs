/*
 * Marks a class for registration against the given interface, with the lifetime fixed to Scoped
 * through the base attribute.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Shared.Attributes.Services;

public class RegisterScopedServiceAttribute: RegisterServiceAttribute
{
    public RegisterScopedServiceAttribute(Type interfaceType) : base(ServiceLifetime.Scoped, interfaceType)
    {
    }
}
