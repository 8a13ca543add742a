/*
 * Registers the audio services as singletons. An IAudioManager registered earlier is kept, and
 * AudioManager is used only when none exists. The sound effect service is built by a factory from
 * the resolved manager, logger factory and preferences.
 */
using LormeDor.Core.Services;
using Zendavia.Services.Audio.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;

namespace Zendavia.Services.Audio;

public static class AudioExtensions
{
    public static IServiceCollection AddSoundEffects(
        this IServiceCollection services,
        Action<ISoundEffectCollection>? configureDelegate = null)
    {
        services.TryAddSingleton<IAudioManager, AudioManager>();
        // This factory runs only when ISoundEffectService is first resolved, so configureDelegate
        // is invoked then, once, on the new instance. If a service was already registered, TryAdd
        // keeps it and the delegate is never used.
        services.TryAddSingleton<ISoundEffectService>(svc =>
        {
            var audioManager = svc.GetRequiredService<IAudioManager>();
            var loggerFactory = svc.GetRequiredService<ILoggerFactory>();
            var preferences = svc.GetRequiredService<IZendaviaPreferences>();

            var soundEffectService = new SoundEffectService(audioManager, loggerFactory.CreateLogger<SoundEffectService>(), preferences);
            configureDelegate?.Invoke(soundEffectService);
            return soundEffectService;
        });

        return services;
    }
}
