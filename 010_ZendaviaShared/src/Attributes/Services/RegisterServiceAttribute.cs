/*
 * Holds the service lifetime and the interface type a class is to be registered under. It applies
 * to classes only, and each of the three derived attributes fixes the lifetime.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Shared.Attributes.Services;

[AttributeUsage(AttributeTargets.Class)]
public class RegisterServiceAttribute(ServiceLifetime serviceLifetime, Type interfaceType) : Attribute
{
    public ServiceLifetime ServiceLifetime { get; } = serviceLifetime;
    public Type InterfaceType { get; } = interfaceType;
}
