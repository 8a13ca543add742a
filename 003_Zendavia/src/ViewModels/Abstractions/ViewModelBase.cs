using Zendavia.Events;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.StateManagement;
using Zendavia.Validation;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels.Abstractions;

/// <summary>
/// Base class for all ViewModels in the application, providing common properties and methods for
/// initialization, dependency injection, and navigation.
/// </summary>
public abstract class ViewModelBase : ZendaviaViewModel
{
    /// <summary>Gets the unique identifier assigned to this ViewModel.</summary>
    public long Identifier { get; private set; } = -1;

    /// <summary>
    /// Public field, holding the UTC time of construction.
    /// </summary>
    public DateTime lastRefreshed = DateTime.UtcNow;

    private readonly TaskCompletionSource _identifierTcs;

    public ViewModelBase(ViewModelDeps deps) : base(deps)
    {
        // RunContinuationsAsynchronously keeps SetResult from running the whole start-up inline on
        // the caller of SetIdentity.
        _identifierTcs = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        // Start-up begins here but waits for SetIdentity before calling any override.
        Initialization = HandleInitialization();
    }

    public bool IsInitialized { get; private set; }

    /// <summary>Completes after <see cref="SetIdentity"/> is called and <see cref="InitializeAsync"/> returns.</summary>
    public Task Initialization { get; }

    /// <summary>Exposes the logger to other types in this assembly.</summary>
    internal ILogger PageLogger => Logger;

    /// <summary>
    /// Only the first call counts, and later identifiers are ignored. IsInitialized turns true
    /// here, before Initialize and InitializeAsync have run.
    /// </summary>
    public void SetIdentity(long identifier)
    {
        if (_identifierTcs.Task.IsCompleted)
        {
            return;
        }

        Identifier = identifier;
        IsInitialized = true;
        _identifierTcs.SetResult();
    }

    private async Task HandleInitialization()
    {
        // Yield, so nothing after this point runs inside the constructor.
        await Task.Yield();
        // After 10 seconds this only logs a warning and keeps waiting. Start-up never times out.
        if (await Task.WhenAny(_identifierTcs.Task, Task.Delay(TimeSpan.FromSeconds(10))) != _identifierTcs.Task)
        {
            Logger.LogWarning("{ViewModelType} initialization stalled — SetIdentity was not called within 10 seconds", GetType().Name);
            await _identifierTcs.Task;
        }

        // If Initialize throws, InitializeAsync is skipped. Errors go to OnInitializationFailed,
        // and the Initialization task still completes normally.
        try
        {
            Initialize();
            await InitializeAsync();
        }
        catch (Exception e)
        {
            OnInitializationFailed(e);
        }
    }

    protected virtual void OnInitializationFailed(Exception ex)
    {
        Logger.LogError(ex, "{ViewModelType} initialization failed", GetType().Name);
    }

    public virtual void Initialize() { }

    /// <summary>
    /// Asynchronously initializes the ViewModel by performing any necessary setup, such as loading data or subscribing
    /// to events. This method is intended to be called by the framework and not directly from code. Override in
    /// derived classes to provide custom initialization logic for the ViewModel. Typically, this method should set up
    /// event subscriptions and perform lightweight, non-blocking operations. Do not use async void; always return a
    /// Task to ensure proper error handling and lifecycle management.
    /// </summary>
    /// <remarks>Overriding practices: Use async Task for any initialization work that may complete
    /// after this method returns. Avoid blocking calls and long-running operations in this method; if you do perform
    /// such work, ensure that errors are reported via OnInitializationFailed. When overriding, always call the base
    /// implementation to ensure correct lifecycle management. Do not use async void.</remarks>
    /// <returns>A task that represents the asynchronous initialization operation.</returns>
    public virtual Task InitializeAsync() => Task.CompletedTask;

    public void SetIsBusy(bool value)
    {
        Deps.Busy.SetBusy(value);
    }

    /// <summary>
    /// Any time of the given day maps to 23:59:59 of that day, with fractions of a second dropped.
    /// The result's Kind is Unspecified whatever the input's was.
    /// </summary>
    public static DateTime EndOfDay(DateTime inputDate)
    {
        return new DateTime(inputDate.Year, inputDate.Month, inputDate.Day, 23, 59, 59);
    }
}
