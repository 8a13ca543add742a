using CommunityToolkit.Mvvm.Messaging;
using LormeDor.Core.Services;
using Microsoft.Extensions.Logging;

namespace Zendavia.Mvvm;

/// <summary>
/// Shared services every ZendaviaViewModel takes through one constructor argument.
/// </summary>
public sealed record ViewModelDeps(
    ILoggerFactory LoggerFactory,
    IBusyDispatcher Busy,
    IMainThreadDispatcher Dispatcher,
    IMessenger Messenger);
