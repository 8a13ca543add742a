using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Shared.Application.Currency;

/// <summary>
/// Extension methods for registering currency application services on an
/// <see cref="IServiceCollection"/>.
/// </summary>
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Registers <see cref="CurrencyFormatter"/> as a singleton implementation of
    /// <see cref="ICurrencyFormatter"/>.
    /// </summary>
    /// <param name="services">The service collection to add the registration to.</param>
    /// <returns>The same service collection, for call chaining.</returns>
    public static IServiceCollection AddCurrencyFormatter(this IServiceCollection services)
        => services.AddSingleton<ICurrencyFormatter, CurrencyFormatter>();

    /// <summary>
    /// Registers a custom <see cref="ICurrencyFormatter"/> implementation as a singleton.
    /// </summary>
    /// <typeparam name="TImpl">The formatter implementation type.</typeparam>
    /// <param name="services">The service collection to add the registration to.</param>
    /// <returns>The same service collection, for call chaining.</returns>
    public static IServiceCollection AddCurrencyFormatter<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicConstructors)] TImpl>(this IServiceCollection services)
        where TImpl : class, ICurrencyFormatter
        => services.AddSingleton<ICurrencyFormatter, TImpl>();
}
