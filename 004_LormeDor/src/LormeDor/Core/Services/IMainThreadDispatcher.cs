/*
 * Declares ways to run work on the main thread: awaitable with or without a result, or queued
 * without waiting through the void BeginInvokeOnMainThread.
 */
namespace LormeDor.Core.Services;

public interface IMainThreadDispatcher
{
    Task InvokeOnMainThreadAsync( Action action );
    Task InvokeOnMainThreadAsync( Func<Task> funcTask );
    Task<T> InvokeOnMainThreadAsync<T>( Func<T> func );
    Task<T> InvokeOnMainThreadAsync<T>( Func<Task<T>> funcTask );
    void BeginInvokeOnMainThread( Action action );
    bool IsMainThread { get; }
}
