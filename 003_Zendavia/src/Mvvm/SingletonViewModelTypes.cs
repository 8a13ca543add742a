/*
 * Records which view model types are registered as Singleton, built once from the DI service
 * collection and then queried by type.
 */
using ApplicationServiceCollection = Microsoft.Extensions.DependencyInjection.IServiceCollection;

namespace Zendavia.Mvvm;

public sealed class SingletonViewModelTypes(IReadOnlySet<Type> types)
{
    public bool Contains(Type viewModelType)
    {
        return types.Contains(viewModelType);
    }

    /// <summary>
    /// Build the set from the DI registrations — every ViewModel registered Singleton.
    /// </summary>
    public static SingletonViewModelTypes FromServiceCollection(ApplicationServiceCollection services)
    {
        // Keys on ServiceType, so Contains matches only the exact registered service type, not
        // subclasses or implementation types; duplicate registrations collapse into one entry.
        return new SingletonViewModelTypes(services
            .Where(d => d.Lifetime == Microsoft.Extensions.DependencyInjection.ServiceLifetime.Singleton)
            .Where(d => typeof(ZendaviaViewModel).IsAssignableFrom(d.ServiceType))
            .Select(d => d.ServiceType)
            .ToHashSet());
    }
}
