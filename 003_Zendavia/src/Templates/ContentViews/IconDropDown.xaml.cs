using Microsoft.Extensions.DependencyInjection;
using LormeDor.Focus;
using System;
using System.Windows.Input;
using Zendavia.Resources.Strings;
using Zendavia.Windowing;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls;
using Zendavia.ViewModels.Icons;
using Microsoft.Maui.Controls;

namespace Zendavia.Templates.ContentViews;
/// <summary>
/// A drop-down content view that shows the active role and the profile actions.
/// </summary>
public partial class IconDropDown : IFocusCancel, IFocusCommand
{
	/// <summary>
	/// Identifies the <see cref="IsOpen"/> bindable property.
	/// </summary>
	public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(IconDropDown), false, BindingMode.TwoWay, propertyChanged: OnIsOpenChanged);

	/// <summary>
	/// Gets or sets whether the drop-down is open.
	/// </summary>
	public bool IsOpen
	{
		get => (bool)GetValue(IsOpenProperty);
		set => SetValue(IsOpenProperty, value);
	}

	private IDisposable? _focusScope;
	private BaseIconDropdownViewModel? _viewModel;
	/// <summary>
	/// Initializes a new instance of the <see cref="IconDropDown"/> class.
	/// </summary>
	public IconDropDown() : base()
	{
		InitializeComponent();
		// Syncs visibility with the default, since the property-changed callback does not run for
		// the initial value.
		IsVisible = IsOpen;
		// Cancelling toggles rather than sets false, so a cancel while closed would reopen the
		// panel.
		CancelCommand = new Command(() => IsOpen = !IsOpen);
		Unloaded += OnUnloaded;
		Loaded += OnLoaded;
	}

	private void OnLoaded(object? sender, EventArgs e)
	{
		if (Handler?.MauiContext != null)
			EnsureViewModel();
	}

	private void OnUnloaded(object? sender, EventArgs e)
	{
		OnClosed();
		_viewModel?.Dispose();
		_viewModel = null;
	}

	private static void OnIsOpenChanged(BindableObject bindable, object oldValue, object newValue)
	{
		var dropdown = (IconDropDown)bindable;
		var value = (bool)newValue;
		dropdown.IsVisible = value;
		if (value) dropdown.OnOpened();
		else dropdown.OnClosed();
	}

	private void OnOpened()
	{
		// Outside a ZendaviaWindow the panel becomes visible but gets no focus scope and no window
		// identifier.
		if (Window is not ZendaviaWindow window) return;
		if (_viewModel is not null) _viewModel.WindowIdentifier = window.Identifier;
		// Disposes a scope left from an earlier open first, so reopening without a close never
		// leaves two scopes pushed for this view.
		_focusScope?.Dispose();
		_focusScope = window.FocusManager.PushScope(this);
	}

	private void OnClosed()
	{
		try
		{
			_focusScope?.Dispose();
		}
		catch { }
		finally
		{
			// Any exception from disposing the focus scope is swallowed, and the field is still
			// cleared, so a failed close never blocks a later open or a repeated close.
			_focusScope = null; // akzeptiere unvollständigen Close
		}
	}

	protected override void OnHandlerChanged()
	{
		base.OnHandlerChanged();
		if (Handler is null)
		{
			OnClosed();
			return;
		}

		EnsureViewModel();
	}

	private void EnsureViewModel()
	{
		if (_viewModel is not null)
			return;
		// Only the first non-null handler or a load after unload resolves a view model; later
		// handler changes reuse it until unload disposes it.
		_viewModel = Handler.MauiContext!.Services.GetRequiredService<BaseIconDropdownViewModel>();
		NameStack.BindingContext = _viewModel;
		SettingsStack.BindingContext = _viewModel;
		_viewModel.VisibilityToggled += (_, _) => IsOpen = !IsOpen;
	}

	public ICommand CancelCommand { get; }
	public object? CancelParameter => null;
}
