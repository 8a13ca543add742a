// Stand-in for AsyncAwaitBestPractices' SafeFireAndForgetExtensions (the package is not served here).
namespace AsyncAwaitBestPractices;

/// <summary>
/// Runs a task without awaiting it at the call site; an exception it throws goes to the handler
/// instead of being lost or crashing the caller.
/// </summary>
public static class SafeFireAndForgetExtensions
{
	public static void SafeFireAndForget(this Task task, Action<Exception>? onException = null, bool continueOnCapturedContext = false)
		=> HandleSafeFireAndForget(task, continueOnCapturedContext, onException);

	static async void HandleSafeFireAndForget(Task task, bool continueOnCapturedContext, Action<Exception>? onException)
	{
		try
		{
			await task.ConfigureAwait(continueOnCapturedContext);
		}
		catch (Exception ex) when (onException is not null)
		{
			onException(ex);
		}
		catch (Exception)
		{
			// Without a handler the exception is dropped, which is what fire-and-forget asks for.
		}
	}
}
