/*
 * Resolves services from the injected provider on first request and caches each instance by
 * concrete type, so later calls return the same object. RegisterImplType redirects a requested
 * type to another type before lookup, and requested types mapped to the same implementation share
 * one cached instance.
 */
namespace Zendavia.Shared.Utilities;

using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;

/// <summary>
/// Base class providing lazy dependency resolution with automatic memoization.
/// Dependencies are only resolved once and cached for subsequent access.
/// </summary>
public abstract class LazyDependencyManager
{
    private readonly IServiceProvider _serviceProvider;
    private readonly Dictionary<Type, Type> _implementationTypes = [];

    private readonly Dictionary<Type, object> _dependencies = [];

    public LazyDependencyManager(IServiceProvider serviceProvider) => _serviceProvider = serviceProvider;

    protected T LazyDependency<T>() => (T)GetOrCreateDependency(typeof(T));

    protected void RegisterImplType(Type requestedType, Type implementationType) => _implementationTypes[requestedType] = implementationType;

    private object GetOrCreateDependency(Type type)
    {
        if (!_implementationTypes.TryGetValue(type, out var implementationType))
        {
            implementationType = type;
        }

        if (!_dependencies.TryGetValue(implementationType, out var dependency))
        {
            // GetRequiredService throws when the type is not registered, and nothing is cached in
            // that case.
            dependency = _serviceProvider.GetRequiredService(implementationType);
            _dependencies[implementationType] = dependency;
        }

        return dependency;
    }
}
