using System.Collections.ObjectModel;
using System.Windows.Input;
using CommunityToolkit.Maui.Views;
using Zendavia.Models;
using Zendavia.Services.StateManagement;
using Zendavia.ShellViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Windowing;
using Microsoft.Win32;
using Windows.Graphics;
using Windows.System;


#if WINDOWS
using WinRT.Interop;
#endif


namespace Zendavia.Controls.CustomControls;
public partial class CustomGameMediaPopup : ContentView
{
    public static readonly BindableProperty InitialIndexProperty =
        BindableProperty.Create(nameof(InitialIndex), typeof(int), typeof(CustomGameMediaPopup), 0, BindingMode.OneWay, null, OnInitialIndexChanged);
    public static readonly BindableProperty MediaCollectionProperty =
        BindableProperty.Create(nameof(MediaCollection), typeof(ObservableCollection<GameMedium>), typeof(CustomGameMediaPopup), null);
    public static readonly BindableProperty SelectedMediaProperty =
        BindableProperty.Create(nameof(SelectedMedia), typeof(GameMedium), typeof(CustomGameMediaPopup), null);
    public static readonly BindableProperty CloseCommandProperty =
        BindableProperty.Create(nameof(CloseCommand), typeof(ICommand), typeof(CustomGameMediaPopup), null);
    public static readonly BindableProperty PreviousCommandProperty =
        BindableProperty.Create(nameof(PreviousCommand), typeof(ICommand), typeof(CustomGameMediaPopup), null);
    public static readonly BindableProperty NextCommandProperty =
        BindableProperty.Create(nameof(NextCommand), typeof(ICommand), typeof(CustomGameMediaPopup), null);
    public static readonly BindableProperty FullscreenCommandProperty =
        BindableProperty.Create(nameof(FullscreenCommand), typeof(ICommand), typeof(CustomGameMediaPopup), null);
    // Fullscreen state
    public static readonly BindableProperty IsFullscreenProperty =
        BindableProperty.Create(nameof(IsFullscreen), typeof(bool), typeof(CustomGameMediaPopup), false, BindingMode.OneWay, null, OnIsFullscreenChanged);
    public static readonly BindableProperty GridWidthProperty =
        BindableProperty.Create(nameof(GridWidth), typeof(double), typeof(CustomGameMediaPopup), 1068.0);
    public static readonly BindableProperty GridHeightProperty =
        BindableProperty.Create(nameof(GridHeight), typeof(double), typeof(CustomGameMediaPopup), 635.0);
    public static readonly BindableProperty ImageWidthProperty =
        BindableProperty.Create(nameof(ImageWidth), typeof(double), typeof(CustomGameMediaPopup), 1008.0);
    public static readonly BindableProperty ImageHeightProperty =
        BindableProperty.Create(nameof(ImageHeight), typeof(double), typeof(CustomGameMediaPopup), 567.0);

    PointInt32 _originalPosition;
    SizeInt32 _originalSize;

    int currentIndex;

    private IMediaPlaybackService _mediaPlaybackService;

    public CustomGameMediaPopup()
    {
        this.InitializeComponent();
        SetupCommands();
        IsFullscreen = false;
        Loaded += OnLoaded;
        Margin = new Thickness(100,0,100,0);
    }
    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();

        _mediaPlaybackService ??= Handler?.MauiContext?
            .Services
            .GetRequiredService<IMediaPlaybackService>();
    }
    private void OnLoaded(object sender, EventArgs e)
    {

        var window = Application.Current.Windows.FirstOrDefault()?.Handler?.PlatformView as Microsoft.UI.Xaml.Window;
        if (window?.Content is Microsoft.UI.Xaml.FrameworkElement root)
        {
            SubscribeKeyDown(root);

            // Ensure the root is focusable and focused so KeyDown will fire
            root.IsTabStop = true;
            root.Focus(Microsoft.UI.Xaml.FocusState.Programmatic);
        }
    }

    Microsoft.UI.Xaml.FrameworkElement _keyDownRoot;
    Microsoft.UI.Xaml.Input.KeyEventHandler _keyDownHandler;

    void SubscribeKeyDown(Microsoft.UI.Xaml.FrameworkElement rootElement)
    {
        if (_keyDownRoot == rootElement) return;

        // Unsubscribe from old root if any
        if (_keyDownRoot != null && _keyDownHandler != null)
        {
            _keyDownRoot.KeyDown -= _keyDownHandler;
        }

        // Create a weak reference to the popup to avoid leaking it
        var popup = new WeakReference<CustomGameMediaPopup>(this);

        // Create handler that forwards to OnWinKeyDown. If the popup was collected, unsubscribe.
        Microsoft.UI.Xaml.Input.KeyEventHandler handler = null;
        handler = (sender, e) =>
        {
            if (popup.TryGetTarget(out var strongPopup))
            {
                strongPopup.OnWinKeyDown(sender, e);
            }
            else
            {
                rootElement.KeyDown -= handler;
            }
        };

        rootElement.KeyDown += handler;
        _keyDownRoot = rootElement;
        _keyDownHandler = handler;
    }

    private void OnWinKeyDown(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
    {
        if (e.Key == Windows.System.VirtualKey.Escape)
        {
            OnEscapePressed();
            e.Handled = true;
        }
    }

    private void OnEscapePressed()
    {
        if (CloseCommand?.CanExecute(null) == true)
        {
            CloseCommand.Execute(null);
        }
    }

    private void SetupCommands()
    {
        PreviousCommand = new Command(async () => await NavigateToMedia(-1));
        NextCommand = new Command(async () => await NavigateToMedia(1));
        FullscreenCommand = new Command(() => Fullscreen());
    }

    private async Task NavigateToMedia(int direction)
    {
        if (MediaCollection == null || MediaCollection.Count == 0)
        {
            return;
        }

        if (_mediaPlaybackService == null)
        {
            return;
        }
        await _mediaPlaybackService.StopAsync();

        if (currentIndex + direction > MediaCollection.Count - 1)
        {
            currentIndex = 0;
        }
        else if (currentIndex + direction < 0)
        {
            currentIndex = MediaCollection.Count - 1;
        }
        else
        {
            currentIndex += direction;
        }
        SelectedMedia = MediaCollection[currentIndex];


        if (SelectedMedia.IsVideo)
        {
            await _mediaPlaybackService.SetAsync(MediaVideo, SelectedMedia?.Medium);
        }
    }

    public int InitialIndex
    {
        get => (int)GetValue(InitialIndexProperty);
        set => SetValue(InitialIndexProperty, value);
    }
    private static void OnInitialIndexChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (CustomGameMediaPopup)bindable;
        var newIndex = (int)newValue;
        if (control.MediaCollection != null && newIndex >= 0 && newIndex < control.MediaCollection.Count)
        {
            control.currentIndex = newIndex;
            control.StopPlayback();
            control.SelectedMedia = control.MediaCollection[newIndex];

            if (control.SelectedMedia.IsVideo)
            {
                control.StartPlayback();
            }
        }
        else
        {
            control.StopPlayback();
        }
    }

    public ObservableCollection<GameMedium> MediaCollection
    {
        get => (ObservableCollection<GameMedium>)GetValue(MediaCollectionProperty);
        set => SetValue(MediaCollectionProperty, value);
    }

    public GameMedium SelectedMedia
    {
        get => (GameMedium)GetValue(SelectedMediaProperty);
        set => SetValue(SelectedMediaProperty, value);
    }

    public ICommand CloseCommand
    {
        get
        {
            return new Command(async () =>
            {
                if (IsFullscreen)
                {
                    Fullscreen();    
                }

                var isolatedShell = this.BindingContext as GamerShellViewModel;
                if (isolatedShell != null)
                {
                    SelectedMedia = null;
                    currentIndex = -1;
                    InitialIndex = -1;

                    isolatedShell.ViewMedia = false;
                    isolatedShell.MediaIndex = -1;

                    if (_mediaPlaybackService != null)
                    {
                        await _mediaPlaybackService.StopAsync();
                    }
                }
            });
        }
        set => SetValue(CloseCommandProperty, value);
    }
    public ICommand PreviousCommand
    {
        get => (ICommand)GetValue(PreviousCommandProperty);
        set => SetValue(PreviousCommandProperty, value);
    }
    public ICommand NextCommand
    {
        get => (ICommand)GetValue(NextCommandProperty);
        set => SetValue(NextCommandProperty, value);
    }
    public ICommand FullscreenCommand
    {
        get => (ICommand)GetValue(FullscreenCommandProperty);
        set => SetValue(FullscreenCommandProperty, value);
    }

    #region Fullscreen Properties (Present Only)

    public bool IsFullscreen
    {
        get => (bool)GetValue(IsFullscreenProperty);
        set => SetValue(IsFullscreenProperty, value);
    }
    public double GridWidth
    {
        get => (double)GetValue(GridWidthProperty);
        set => SetValue(GridWidthProperty, value);
    }

    public double GridHeight
    {
        get => (double)GetValue(GridHeightProperty);
        set => SetValue(GridHeightProperty, value);
    }
    public double ImageWidth
    {
        get => (double)GetValue(ImageWidthProperty);
        set => SetValue(ImageWidthProperty, value);
    }

    public double ImageHeight
    {
        get => (double)GetValue(ImageHeightProperty);
        set => SetValue(ImageHeightProperty, value);
    }

    #endregion

    private void SetFullscreen(bool maximize)
    {
        var window = Application.Current?.Windows.FirstOrDefault();
        if (window == null)
            return;

#if WINDOWS
        var nativeWindow = (MauiWinUIWindow)window.Handler?.PlatformView;
        if (nativeWindow is not null)
        {
            var appWindow = GetAppWindow(nativeWindow);

            if (appWindow is not null)
            {
                // Change window state
                var presenter = appWindow.Presenter as Microsoft.UI.Windowing.OverlappedPresenter;
                if (presenter is not null)
                {
                    if (maximize) //set to fullscreen
                    {
                        _originalPosition = appWindow.Position;
                        _originalSize = appWindow.Size;
                        // Maximize window
                        presenter.Maximize();
                    }
                    else //revert to original size
                    {
                        presenter.Restore();
                        appWindow.Move(_originalPosition);
                        appWindow.Resize(_originalSize);
                    }
                }
            }
        }
#endif
    }

    // Fullscreen Implementation
    public void Fullscreen()
    {
        IsFullscreen = !IsFullscreen;

        if (IsFullscreen)
        {
            SetFullscreen(true);
        }
        else // Restore the original size or state of the app window.
        {
            SetFullscreen(false);
        }
    }

#if WINDOWS
    private AppWindow GetAppWindow(MauiWinUIWindow nativeWindow)
    {
        return AppWindow.GetFromWindowId(Win32Interop.GetWindowIdFromWindow(WindowNative.GetWindowHandle(nativeWindow)));
    }
#endif


    private static void OnIsFullscreenChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = bindable as CustomGameMediaPopup;
        if ((bool)newValue)
        {
            // Maximize in parent Grid
            if (control.Parent is Grid parentGrid)
            {
                Grid.SetRow(control, 0);
                Grid.SetRowSpan(control, parentGrid.RowDefinitions.Count);
                Grid.SetColumn(control, 0);
                Grid.SetColumnSpan(control, parentGrid.ColumnDefinitions.Count);
            }
            var di = DeviceDisplay.MainDisplayInfo;
            var width = di.Width / di.Density;
            var height = di.Height / di.Density;
            control.GridWidth = width;
            control.GridHeight = height;
            control.ImageWidth = width;
            control.ImageHeight = height;
            control.Margin = new Thickness(0,0,0,0);
        }
        else
        {
            // Restore original placement
            Grid.SetRow(control, 1);
            Grid.SetRowSpan(control, 1);
            Grid.SetColumn(control, 0);
            Grid.SetColumnSpan(control, 1);
            control.GridWidth = 1068;
            control.GridHeight = 635;
            control.ImageWidth = 1008;
            control.ImageHeight = 567;
            control.Margin = new Thickness(100, 0, 100, 0);

        }
        


    }

    public void StartPlayback()
    {
        if (_mediaPlaybackService == null)
        {
            return;
        }

        _mediaPlaybackService.SetAsync(MediaVideo, SelectedMedia?.Medium);
    }

    public void StopPlayback()
    {
        if (_mediaPlaybackService == null)
        {
            return;
        }

        _mediaPlaybackService.StopAsync();
    }
}
