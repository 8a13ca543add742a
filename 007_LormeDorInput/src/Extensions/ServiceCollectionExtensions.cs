/*
 * Registers an IInputManager singleton built by an InputConfiguration that the caller may adjust
 * beforehand.
 */
using LormeDor.Input.Interfaces;
using LormeDor.Input.Utility;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace LormeDor.Input.Extensions;

public static class ServiceCollectionExtensions {
    public static IServiceCollection AddMultimodalInput(
            this IServiceCollection services, Action<InputConfiguration>? configureDelegate = null) {
        var inputConfiguration = new InputConfiguration(services);

        // A null delegate skips configuration.
        configureDelegate?.Invoke(inputConfiguration);

        // TryAdd keeps an earlier IInputManager registration, and the factory runs on first
        // resolution.
        services.TryAddSingleton<IInputManager>(inputConfiguration.CreateInputManager);

        return services;
    }
}
