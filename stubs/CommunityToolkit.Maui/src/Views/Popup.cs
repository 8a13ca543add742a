// Stand-in for CommunityToolkit.Maui.Views.Popup / Popup<T> (the package is not served here).
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Views;

/// <summary>
/// A view shown over the current page (see PopupExtensions.ShowPopupAsync); closing it ends the
/// awaited show with the value it was closed with.
/// </summary>
public class Popup : ContentView
{
	public static readonly BindableProperty CanBeDismissedByTappingOutsideOfPopupProperty = BindableProperty.Create(
		nameof(CanBeDismissedByTappingOutsideOfPopup), typeof(bool), typeof(Popup), true);

	TaskCompletionSource<(object? Result, bool Dismissed)>? _closing;
	PopupPage? _page;

	public event EventHandler? Opened;
	public event EventHandler? Closed;

	public bool CanBeDismissedByTappingOutsideOfPopup
	{
		get => (bool)GetValue(CanBeDismissedByTappingOutsideOfPopupProperty);
		set => SetValue(CanBeDismissedByTappingOutsideOfPopupProperty, value);
	}

	/// <summary>Closes the popup without a result.</summary>
	public virtual Task CloseAsync(CancellationToken token = default) => CloseCoreAsync(null, false, token);

	/// <summary>Closes the popup as a tap outside it would, if it allows that.</summary>
	public Task DismissByTappingOutsideAsync(CancellationToken token = default)
		=> CanBeDismissedByTappingOutsideOfPopup ? CloseCoreAsync(null, true, token) : Task.CompletedTask;

	protected async Task CloseCoreAsync(object? result, bool dismissed, CancellationToken token)
	{
		token.ThrowIfCancellationRequested();
		var closing = _closing;
		var page = _page;
		if (closing is null || page is null)
			throw new InvalidOperationException("The popup is not shown.");

		_closing = null;
		_page = null;
		var navigation = page.Navigation;
		if (navigation.ModalStack.Contains(page))
			await navigation.PopModalAsync(false);
		page.Release();

		Closed?.Invoke(this, EventArgs.Empty);
		closing.TrySetResult((result, dismissed));
	}

	internal async Task<(object? Result, bool Dismissed)> ShowOnAsync(Page owner, PopupOptions? options, CancellationToken token)
	{
		if (_closing is not null)
			throw new InvalidOperationException("The popup is already shown.");

		token.ThrowIfCancellationRequested();
		var closing = new TaskCompletionSource<(object? Result, bool Dismissed)>(TaskCreationOptions.RunContinuationsAsynchronously);
		var page = new PopupPage(this, options ?? new PopupOptions());
		_closing = closing;
		_page = page;

		// A popup page taken off the window by other means (a pop of its modal stack) ends the popup as dismissed.
		var application = Application.Current;
		void OnModalPopped(object? sender, ModalPoppedEventArgs e)
		{
			if (ReferenceEquals(e.Modal, page) && ReferenceEquals(_page, page))
			{
				_closing = null;
				_page = null;
				page.Release();
				Closed?.Invoke(this, EventArgs.Empty);
				closing.TrySetResult((null, true));
			}
		}

		if (application is not null)
			application.ModalPopped += OnModalPopped;
		try
		{
			try
			{
				await owner.Navigation.PushModalAsync(page, false);
			}
			catch
			{
				// Never shown: the popup can be shown again.
				_closing = null;
				_page = null;
				page.Release();
				throw;
			}
			Opened?.Invoke(this, EventArgs.Empty);

			using (token.Register(() => closing.TrySetCanceled(token)))
				return await closing.Task;
		}
		finally
		{
			if (application is not null)
				application.ModalPopped -= OnModalPopped;
		}
	}
}

/// <summary>A popup that is closed with a value of type <typeparamref name="T"/>.</summary>
public class Popup<T> : Popup
{
	/// <summary>Closes the popup with <paramref name="result"/> as the awaited show's result.</summary>
	public virtual Task CloseAsync(T result, CancellationToken token = default) => CloseCoreAsync(result, false, token);
}
