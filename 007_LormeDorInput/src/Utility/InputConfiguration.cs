/*
 * Records input source types on a service collection, then builds an InputManager and registers
 * one resolved instance of each recorded type. The first source that implements ISdlEventHandler
 * also adds an ISdlManager singleton, and CreateInputManager needs a provider built from that same
 * collection.
 */
using LormeDor.Core.SDL;
using LormeDor.Core.SDL.Interfaces;
using LormeDor.Input.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;

namespace LormeDor.Input.Utility;

public sealed class InputConfiguration
{
    private readonly IServiceCollection _services;
    private bool _sdlAdded = false;
    
    private readonly List<Type> _sourceTypes = [];
    
    internal InputConfiguration(IServiceCollection services) {
        _services = services;
    }

    public void UseSource<TSource>()
        where TSource : class, IInputSource
    {
        if(!_sdlAdded && typeof(ISdlEventHandler).IsAssignableFrom(typeof(TSource))) {
            _services.TryAddSingleton<ISdlManager, SdlManager>();
            _sdlAdded = true;
        }

        _services.TryAddSingleton<TSource>();
        // A repeated TSource is listed twice; RegisterSource then rejects the second instance and
        // logs an error for its source type.
        _sourceTypes.Add(typeof(TSource));
    }

    internal IInputManager CreateInputManager(IServiceProvider provider) {
        var inputManager = new InputManager(provider.GetRequiredService<ILoggerFactory>().CreateLogger<InputManager>());

        foreach(var sourceType in _sourceTypes) {
            var instance = (IInputSource)provider.GetRequiredService(sourceType);
            inputManager.RegisterSource(instance);
        }

        return inputManager;
    }
}
