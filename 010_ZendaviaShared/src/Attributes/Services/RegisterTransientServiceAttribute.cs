/*
 * Marks a class for registration against the given interface, with the lifetime fixed to Transient
 * through the base attribute.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Shared.Attributes.Services;

public class RegisterTransientServiceAttribute: RegisterServiceAttribute
{
    public RegisterTransientServiceAttribute(Type interfaceType) : base(ServiceLifetime.Transient, interfaceType)
    {
    }
}
