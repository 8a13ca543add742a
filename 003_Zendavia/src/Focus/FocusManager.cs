/*
 * Translates navigation buttons into WinUI focus moves, command invocations and scrolling for a
 * .NET MAUI window. For directional buttons, HandleInputCommands first tries XAML focus navigation
 * inside the current root, then an ICommand found through a marker interface on the focused
 * element's context, the scope root, the shell or the current page view model, and finally pans a
 * ScrollViewer. PushScope and PushPopupScope swap the current root; disposing the returned handle
 * restores the previous root and focus, so handles must be disposed in reverse push order. A
 * ComboBox opened by Accept is tracked until its drop-down closes.
 */
using LormeDor.Focus;
using LormeDor.Input.Enums;
using LormeDor.Input.Events;
using Microsoft.Maui.Controls;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Automation.Provider;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Windows.Foundation;
using Window = Microsoft.Maui.Controls.Window;
using Page = Microsoft.Maui.Controls.Page;
using ScrollView = Microsoft.UI.Xaml.Controls.ScrollView;
using CheckBox = Microsoft.UI.Xaml.Controls.CheckBox;
using RadioButton = Microsoft.UI.Xaml.Controls.RadioButton;
using ContentPresenter = Microsoft.UI.Xaml.Controls.ContentPresenter;
using Visibility = Microsoft.UI.Xaml.Visibility;

namespace Zendavia.Focus;

public sealed class FocusManager : IDisposable
{
    /// <summary>
    /// Static, so it turns diagnostic output on or off for every instance at once; Log and
    /// DumpFocusAncestors return immediately while it is false.
    /// </summary>
    public static bool DebugLogsEnabled = false;
    public static bool IsEnabled = false;

    private const string LogTag = "[FocusManager]";

    /// <summary>
    /// Writes to the debug output only when logging is enabled; any exception from the write is
    /// swallowed so a diagnostic call cannot break input handling.
    /// </summary>
    private static void Log(string msg)
    {
        if (!DebugLogsEnabled)
            return;

        try { System.Diagnostics.Debug.WriteLine($"{LogTag} {msg}"); } catch { }
    }

    /// <summary>
    /// Builds a one-line diagnostic string describing the current root, the focused element and the
    /// scope depth. Any exception while reading the tree is caught and turned into a
    /// "snapshot-failed" line, so callers can pass the result straight to Log without guarding it.
    /// </summary>
    private string Snapshot(string label)
    {
        string ScopeInfo()
        {
            if (_scopes.Count > 0)
            {
                _scopes.Peek();
                return $"scopes={_scopes.Count} visualRoot={_visualRoot?.GetType().Name ?? "null"}";
            }
            else
            {
                return $"scopes={_scopes.Count} visualRoot={_visualRoot?.GetType().Name ?? "null"}";
            }
        }

        try
        {
            var root = _root;
            var focused = GetFocused();
            string RootInfo()
            {
                if (root is null)
                    return "root=null";

                return $"root={root.GetType().Name} loaded={root.IsLoaded} " +
                       $"xamlRoot={(root.XamlRoot is null ? "null" : "ok")}";
            };

            string FocusInfo()
            {
                if (focused is not null)
                {
                    // The isFocusable part repeats the IsFocusable test inline: a Control that is
                    // enabled, a tab stop and visible.
                    return $"focused={focused.GetType().Name} name={(focused as FrameworkElement)?.Name ?? "<none>"} " +
                           $"isInteractive={IsInteractive(focused)} " +
                           $"isFocusable={(focused is Control { IsEnabled: true, IsTabStop: true, Visibility: Visibility.Visible })}";
                }

                return "focused=null";
            }



            return $"{label} | " +
                   $"{RootInfo()} | " +
                   $"{FocusInfo()} | " +
                   $"{ScopeInfo()}";
        }
        catch (Exception ex)
        {
            return $"{label} | snapshot-failed: {ex.GetType().Name}: {ex.Message}";
        }
    }
    /// <summary>
    /// Logs the focused element and then its visual parents, one per line, to show where focus sits
    /// when a move or pan fails. The counter is checked with i++ &lt; max, so with max = 10 entries
    /// [1] through [10] are printed and the walk stops there even if the tree goes higher.
    /// </summary>
    private void DumpFocusAncestors(string label, int max = 10)
    {
        if (!DebugLogsEnabled)
            return;
        try
        {
            var cur = GetFocused();
            Log($"{label}: focused={(cur is null ? "null" : cur.GetType().Name)}");
            int i = 0;

            while (cur is not null && i++ < max)
            {
                var fe = cur as FrameworkElement;
                Log($"  [{i}] {cur.GetType().Name} name={fe?.Name ?? "<none>"} " +
                    $"tabStop={(cur as Control)?.IsTabStop} enabled={(cur as Control)?.IsEnabled} vis={(cur as UIElement)?.Visibility}");
                cur = VisualTreeHelper.GetParent(cur);
            }
        }
        catch (Exception ex)
        {
            Log($"{label}: DumpFocusAncestors failed: {ex.GetType().Name}: {ex.Message}");
        }
    }

    /// <summary>
    /// One entry per pushed scope, holding the previous root, its XamlRoot, the visual command root
    /// and the element focused before the push. Disposing any scope handle pops the top entry,
    /// whichever scope it came from, which is why handles must be disposed last-pushed first.
    /// </summary>
    private readonly Stack<(FrameworkElement Root, XamlRoot XamlRoot, VisualElement VisualRoot, DependencyObject FocusedBefore)> _scopes = new();

    /// <summary>
    /// If TryAttachRoot succeeds at once, no window events are subscribed. Otherwise HandlerChanged
    /// and Destroying are subscribed, so attaching is retried when the native handler arrives and
    /// everything is released if the window is destroyed first.
    /// </summary>
    public FocusManager(Window window, Zendavia.Services.Audio.Interfaces.ISoundEffectService soundEffectService)
    {
        ThrowIfDisposed();
        Teardown();
        _soundEffectService = soundEffectService;
        _window = window;

        Log(Snapshot("ctor: start"));

        if (TryAttachRoot(window))
        {
            Log(Snapshot("ctor: TryAttachRoot succeeded"));
            return;
        }

        Log("ctor: TryAttachRoot failed; waiting on HandlerChanged");

        // Kept in a field so OnWindowHandlerChanged and Teardown can tell whether a HandlerChanged
        // subscription is still pending and remove it.
        _pendingHandlerChanged = OnWindowHandlerChanged;
        window.HandlerChanged += _pendingHandlerChanged;
        window.Destroying += OnWindowDestroying;
    }



    /// <summary>
    /// Gives focus to something usable inside the current root. Without force, an interactive
    /// focused element is refocused; otherwise the next element in tab order is taken, or failing
    /// that the first interactive descendant found breadth-first. With force, the directional moves
    /// are tried in the order Left, Right, Down, Up and the first that succeeds wins. Returns false
    /// when the root is not loaded.
    /// </summary>
    public async Task<bool> EnsureFirstFocusAsync(bool force = false)
    {
        if (!IsRootReady)
            return false;

        var opts = GetOptions();
        var focused = GetFocused();

        // If something interactive is focused, focus it again.
        if (!force && IsInteractive(focused))
        {
            var r = await Microsoft.UI.Xaml.Input.FocusManager.TryFocusAsync(focused, FocusState.Programmatic);
            return r.Succeeded;
        }

        // Otherwise, only do the thing if nothing is focused.
        if (force == false)
        {
            // fallback, find the next thing to focus.
            var next = Microsoft.UI.Xaml.Input.FocusManager.FindNextElement(FocusNavigationDirection.Next, opts);

            // Ensure that we actually have something
            if (IsInteractive(next) == false)
                next = FindFirstInteractiveDescendant(_root);

            // Null means the root has no interactive descendant at all, so focus is left as it is.
            if (next is null)
                return false;

            var r = await Microsoft.UI.Xaml.Input.FocusManager.TryFocusAsync(next, FocusState.Programmatic);
            return r.Succeeded;
        }

        // final, anything else.
        return Move(FocusDirection.Left)
               || Move(FocusDirection.Right)
               || Move(FocusDirection.Down)
               || Move(FocusDirection.Up);
    }




    /// <summary>
    /// Converts a direction into a scroll offset; Up and Left are negative because scroll offsets
    /// grow rightward and downward. With step 60, Up gives (0, -60) and Right gives (60, 0). Next
    /// and Previous have no spatial meaning here and give no movement.
    /// </summary>
    private static (double dx, double dy) PanDelta(FocusDirection dir, double step)
    {
        return dir switch
        {
            FocusDirection.Left => (-step, 0),
            FocusDirection.Right => (step, 0),
            FocusDirection.Up => (0, -step),
            FocusDirection.Down => (0, step),
            FocusDirection.Next => (0, 0),
            FocusDirection.Previous => (0, 0),
            _ => (0, 0)
        };
    }

    /// <summary>
    /// Scrolls instead of moving focus, for directional input that no focus move or command
    /// handled. The input is consumed without scrolling while a ComboBox opened by Accept has its
    /// drop-down open, and refused when focus is missing or not interactive. The scroll host is the
    /// nearest ScrollViewer above the focused element, or else the first one found breadth-first
    /// under the root.
    /// </summary>
    private bool TryPan(FocusDirection dir, double step = DefaultPanStep)
    {

        Log(Snapshot($"TryPan: enter dir={dir} step={step}"));

        if (_root?.XamlRoot == null)
        {
            Log(Snapshot("TryPan: FAIL root/xamlroot null"));
            return false;
        }

        // Returning true reports the input as handled, so MoveOrRoute stops here and nothing
        // behind the open drop-down scrolls.
        if (_activeComboBoxFromAccept?.IsDropDownOpen == true)
        {
            return true;
        }

        var focusedDO = GetFocused();
        if (focusedDO is null || !IsInteractive(focusedDO))
        {
            Log("TryPan: refusing to pan because focus is not on an interactive element");
            return false;
        }

        var host = FindScrollHostUp(focusedDO);
        Log($"TryPan: FindScrollHostUp => {host?.GetType().Name ?? "null"}");

        if (host is null)
        {
            host = FindFirstScrollHostDown(_root);
            Log($"TryPan: FindFirstScrollHostDown => {host?.GetType().Name ?? "null"}");

            if (host is null)
            {
                Log("TryPan: FAIL no scroll host anywhere");
                return false;
            }
        }

        var (dx, dy) = PanDelta(dir, step);

        if (host is ScrollViewer sv)
        {
            // Offsets are clamped to the scrollable range before ChangeView. Example:
            // HorizontalOffset 20 with a Left step of 60 gives -40, clamped to 0; VerticalOffset
            // 480 with ScrollableHeight 500 and a Down step of 60 gives 540, clamped to 500.
            var newX = Clamp(sv.HorizontalOffset + dx, 0, sv.ScrollableWidth);
            var newY = Clamp(sv.VerticalOffset + dy, 0, sv.ScrollableHeight);

            sv.ChangeView(newX, newY, null, disableAnimation: false);
            // The sound is throttled inside TryPlayPanSound, so repeated pan steps do not replay
            // it every time.
            TryPlayPanSound();
            return true;
        }

        if (host is ScrollView scrollView)
        {
            var x = scrollView.HorizontalOffset + dx;
            var y = scrollView.VerticalOffset + dy;

            scrollView.ScrollTo(x, y, new ScrollingScrollOptions(ScrollingAnimationMode.Auto));
            TryPlayPanSound();
            return true;
        }

        TryBringIntoView(focusedDO, dir, step);
        TryPlayPanSound();
        return true;
    }


    /// <summary>
    /// Bounds v to the inclusive range from min to max, checking min first.
    /// </summary>
    private static double Clamp(double v, double min, double max)
    {
        if (v < min) return min;
        if (v > max) return max;
        return v;
    }

    /// <summary>
    /// Walks visual parents from start, start included, and returns the first ScrollViewer; null
    /// when start is null or no ancestor is one.
    /// </summary>
    private static DependencyObject? FindScrollHostUp(DependencyObject? start)
    {
        var cur = start;
        while (cur is not null)
        {
            if (cur is ScrollViewer)
                return cur;

            cur = VisualTreeHelper.GetParent(cur);
        }
        return null;
    }

    /// <summary>
    /// Breadth-first search under root, root included, so the ScrollViewer closest to the top of
    /// the tree wins over deeper ones.
    /// </summary>
    private static DependencyObject? FindFirstScrollHostDown(DependencyObject? root)
    {
        var q = new System.Collections.Generic.Queue<DependencyObject>();
        q.Enqueue(root);

        while (q.Count > 0)
        {
            var d = q.Dequeue();

            if (d is ScrollViewer)
                return d;

            int count = VisualTreeHelper.GetChildrenCount(d);
            for (int i = 0; i < count; i++)
                q.Enqueue(VisualTreeHelper.GetChild(d, i));
        }

        return null;
    }


    /// <summary>
    /// Asks the element to scroll into the centre of its viewport, shifted by the pan step along
    /// the requested axis. Elements that are not FrameworkElements are ignored.
    /// </summary>
    private void TryBringIntoView(DependencyObject element, FocusDirection dir, double adjust)
    {
        if (element is not FrameworkElement fe)
            return;

        var options = new BringIntoViewOptions
        {
            HorizontalAlignmentRatio = 0.5,
            VerticalAlignmentRatio = 0.5,
            AnimationDesired = true
        };

        var (dx, dy) = PanDelta(dir, adjust);
        if (dx != 0) options.HorizontalOffset = dx;
        if (dy != 0) options.VerticalOffset = dy;

        fe.StartBringIntoView(options);
    }

    /// <summary>
    /// Compiled accessors per marker interface, built once by BuildAccessors and shared by all
    /// instances. GetOrAdd may run the factory more than once for the same type under contention,
    /// but only one result is stored.
    /// </summary>
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, Accessors> _accessorCache = new();

    /// <summary>
    /// Pair of delegates that read the command and its parameter from an object already known to
    /// implement the interface.
    /// </summary>
    private sealed record Accessors(
    Func<object, ICommand?> GetCommand,
    Func<object, object?> GetParameter);

    /// <summary>
    /// Breadth-first search under root, root included, returning the first element for which
    /// predicate holds. Children are queued level by level, so a shallow match beats a deeper one
    /// even when the deeper one comes first in child order.
    /// </summary>
    private static DependencyObject? FindDescendant(
    DependencyObject? root,
    Func<DependencyObject, bool> predicate)
    {
        var q = new System.Collections.Generic.Queue<DependencyObject>();
        q.Enqueue(root);

        while (q.Count > 0)
        {
            var d = q.Dequeue();

            if (predicate(d))
                return d;

            int count = VisualTreeHelper.GetChildrenCount(d);
            for (int i = 0; i < count; i++)
                q.Enqueue(VisualTreeHelper.GetChild(d, i));
        }

        return null;
    }

    /// <summary>
    /// Fallback focus target when tab-order search or a saved element gives nothing usable.
    /// </summary>
    private static DependencyObject? FindFirstInteractiveDescendant(DependencyObject? root)
    {
        return FindDescendant(root, IsInteractive);
    }

    /// <summary>
    /// An element counts as interactive only if it is a Control that is enabled, visible and a tab
    /// stop, and is not one of the listed scrolling or presenter types, so focus resting on a
    /// ScrollViewer is treated like no focus at all. Null gives false because it is not a Control.
    /// </summary>
    private static bool IsInteractive(DependencyObject d)
    {
        if (d is not Control c)
            return false;

        if (!c.IsEnabled || c.Visibility != Visibility.Visible || !c.IsTabStop)
            return false;

        return d is not ScrollViewer
            && d is not ContentPresenter
            && d is not ItemsPresenter
            && d is not ScrollContentPresenter
            && d is not ScrollPresenter;
    }

    /// <summary>
    /// Reads focus from the current root's XamlRoot, so while a scope is pushed it reports focus in
    /// that scope's XamlRoot. Returns null when the root is missing, not loaded, has no XamlRoot or
    /// the lookup throws; a focused object that is not a DependencyObject also gives null.
    /// </summary>
    public DependencyObject? GetFocused()
    {
        var root = _root;
        if (root is null || !root.IsLoaded)
            return null;

        if (root.XamlRoot is null)
            return null;

        try
        {
            return Microsoft.UI.Xaml.Input.FocusManager.GetFocusedElement(root.XamlRoot) as DependencyObject;
        }
        catch
        {
            return null;
        }
    }


    /// <summary>
    /// Same test as IsInteractive without excluding the scroll and presenter types; used only to
    /// pick the element that receives focus when a scope is pushed.
    /// </summary>
    private static bool IsFocusable(DependencyObject d)
    {
        if (d is not Control c)
            return false;

        return c.IsTabStop && c.IsEnabled && c.Visibility == Visibility.Visible;
    }

    private static DependencyObject? FindFirstFocusableDescendant(DependencyObject? root)
    {
        return FindDescendant(root, IsFocusable);
    }

    /// <summary>
    /// Reads a command and parameter from obj through a marker interface it implements. A
    /// non-interface type throws, while a null obj or one not implementing the interface just
    /// returns false. A null command also returns false and leaves the parameter unread.
    /// </summary>
    private static bool TryGetCommand(object? obj, Type interfaceType, out ICommand? command, out object? parameter)
    {
        command = null;
        parameter = null;

        if (interfaceType is null)
            throw new ArgumentNullException(nameof(interfaceType));

        if (!interfaceType.IsInterface)
            throw new ArgumentException("Must be an interface type.", nameof(interfaceType));

        if (!interfaceType.IsInstanceOfType(obj))
            return false;

        var a = _accessorCache.GetOrAdd(interfaceType, BuildAccessors);

        command = a.GetCommand(obj!);
        if (command is null)
            return false;

        parameter = a.GetParameter(obj!);
        return true;
    }

    /// <summary>
    /// Compiles getters for the first property whose type is assignable to ICommand and the first
    /// property whose name ends with "Parameter", compared case-insensitively. An interface with no
    /// command property gets accessors that always return null, so TryGetCommand reports false for
    /// it. The reflection runs once per interface type because the result is cached.
    /// </summary>
    private static Accessors BuildAccessors(Type interfaceType)
    {
        // find ICommand property (Command or XCommand)
        var cmdProp = interfaceType.GetProperties()
            .FirstOrDefault(p => typeof(ICommand).IsAssignableFrom(p.PropertyType));

        if (cmdProp is null)
            return new Accessors(_ => null, _ => null);

        // find Parameter prop (XParameter or Parameter)
        var paramProp = interfaceType.GetProperties()
            .FirstOrDefault(p => p.Name.EndsWith("Parameter", StringComparison.OrdinalIgnoreCase));

        var objParam = Expression.Parameter(typeof(object), "obj");
        // The cast lets the compiled lambda take a plain object while reading a property declared
        // on the interface.
        var cast = Expression.Convert(objParam, interfaceType);

        // (object obj) => (ICommand)((IInterface)obj).XCommand
        var getCmdExpr = Expression.Lambda<Func<object, ICommand?>>(
            Expression.Convert(Expression.Property(cast, cmdProp), typeof(ICommand)),
            objParam);

        // (object obj) => ((IInterface)obj).XParameter (or null if missing)
        Func<object, object?> getParamFunc;
        if (paramProp is null)
        {
            getParamFunc = _ => null;
        }
        else
        {
            var getParamExpr = Expression.Lambda<Func<object, object?>>(
                Expression.Convert(Expression.Property(cast, paramProp), typeof(object)),
                objParam);
            getParamFunc = getParamExpr.Compile();
        }

        return new Accessors(getCmdExpr.Compile(), getParamFunc);
    }

    /// <summary>
    /// Maps one navigation button to an action and returns whether it was handled. Accept and
    /// Cancel are offered to a ComboBox first; Accept then activates the focused element and Cancel
    /// then routes IFocusCancel. Sounds play only on paths that report success, and unknown buttons
    /// return false.
    /// </summary>
    public bool HandleInputCommands(NavigationEvent inputs)
    {

        Log(Snapshot($"HandleInputCommands: {inputs.Button}"));

        var result = inputs.Button switch
        {
            NavigationButton.Up => MoveOrRoute(FocusDirection.Up, typeof(IFocusMoveUp)),
            NavigationButton.Down => MoveOrRoute(FocusDirection.Down, typeof(IFocusMoveDown)),
            NavigationButton.Left => MoveOrRoute(FocusDirection.Left, typeof(IFocusMoveLeft)),
            NavigationButton.Right => MoveOrRoute(FocusDirection.Right, typeof(IFocusMoveRight)),
            NavigationButton.ScrollUp => ScrollOrRouteWithSound(FocusDirection.Up, typeof(IFocusScrollUp)),
            NavigationButton.ScrollDown => ScrollOrRouteWithSound(FocusDirection.Down, typeof(IFocusScrollDown)),
            NavigationButton.Context2 => RouteInputWithSound(typeof(IFocusSearch), Zendavia.Services.Audio.SoundEffectKeys.Open),
            NavigationButton.Menu => RouteInputWithSound(typeof(IFocusMenu), Zendavia.Services.Audio.SoundEffectKeys.Open),
            NavigationButton.Accept => TryHandleComboBoxAccept(GetFocused()) || SelectFocusedWithSound(),
            NavigationButton.View => RouteInputWithSound(typeof(IFocusView), Zendavia.Services.Audio.SoundEffectKeys.Open),
            NavigationButton.NextTab => RouteInputWithSound(typeof(IFocusNextTab), Zendavia.Services.Audio.SoundEffectKeys.Swish),
            NavigationButton.PrevTab => RouteInputWithSound(typeof(IFocusPrevTab), Zendavia.Services.Audio.SoundEffectKeys.Swish),
            NavigationButton.NextPage => RouteInputWithSound(typeof(IFocusNextPage), Zendavia.Services.Audio.SoundEffectKeys.Swish),
            NavigationButton.PrevPage => RouteInputWithSound(typeof(IFocusPrevPage), Zendavia.Services.Audio.SoundEffectKeys.Swish),
            NavigationButton.Cancel => TryHandleComboBoxCancel(GetFocused()) || RouteInputWithSound(typeof(IFocusCancel), Zendavia.Services.Audio.SoundEffectKeys.Close),
            _ => false,
        };

        Log(Snapshot($"HandleInputCommands: {inputs.Button} result={result}"));

        return result;
    }


    /// <summary>
    /// Handles a directional button in a fixed order: XAML focus navigation within the current
    /// root, then a command through fallbackInterface, then panning. With no interactive focus it
    /// queues focus recovery instead, which usually reports the input as handled.
    /// </summary>
    private bool MoveOrRoute(FocusDirection dir, Type fallbackInterface)
    {
        Log(Snapshot($"MoveOrRoute: enter dir={dir} fallback={fallbackInterface.Name}"));

        if (_root?.XamlRoot == null)
        {
            Log(Snapshot("MoveOrRoute: FAIL root/xamlroot null"));
            return false;
        }

        var focused = GetFocused();
        if (focused is null || !IsInteractive(focused))
        {
            return TryQueueFocusRecovery($"MoveOrRoute dir={dir} focused={(focused is null ? "null" : focused.GetType().Name)}");
        }

        var opts = GetOptions();
        // Any FocusDirection not listed here maps to Left.
        var wfDir = dir switch
        {
            FocusDirection.Left => FocusNavigationDirection.Left,
            FocusDirection.Right => FocusNavigationDirection.Right,
            FocusDirection.Up => FocusNavigationDirection.Up,
            FocusDirection.Down => FocusNavigationDirection.Down,
            FocusDirection.Next => FocusNavigationDirection.Next,
            FocusDirection.Previous => FocusNavigationDirection.Previous,
            _ => FocusNavigationDirection.Left
        };

        // GetOptions limits the search to the current root, so focus cannot leave a pushed scope.
        var moved = Microsoft.UI.Xaml.Input.FocusManager.TryMoveFocus(wfDir, opts);

        Log(Snapshot($"MoveOrRoute: TryMoveFocus({wfDir}) => {moved}"));

        if (moved)
        {
            PlaySound(Zendavia.Services.Audio.SoundEffectKeys.Navigate);
            return true;
        }

        var routed = RouteInput(fallbackInterface);

        Log(Snapshot($"MoveOrRoute: RouteInput({fallbackInterface.Name}) => {routed}"));

        if (routed)
            return true;

        // Inside a pushed scope an unhandled direction is reported as not handled instead of
        // scrolling content behind the scope.
        if (_scopes.Count > 0)
        {
            Log(Snapshot("MoveOrRoute: scopes>0 blocking pan => returning false"));
            return false;
        }

        var panned = TryPan(dir);
        Log(Snapshot($"MoveOrRoute: TryPan({dir}) => {panned}"));

        if (!panned)
            DumpFocusAncestors("MoveOrRoute: pan failed; ancestors", max: 10);

        return panned;
    }


    /// <summary>
    /// Tries command sources from most specific to most general: focused element, scope root or
    /// window page, shell view model, current page view model. A level wins only if it supplies a
    /// command whose CanExecute is true; a command that cannot execute lets the next level try.
    /// </summary>
    private bool RouteInput(Type interfaceType)
    {
        if (TryResolveFromFocused(interfaceType, out var cmd, out var param) && Execute(cmd, param))
            return true;
        if (TryResolveFromScopeRoot(interfaceType, out cmd, out param) && Execute(cmd, param))
            return true;
        if (TryResolveFromShellViewModel(interfaceType, out cmd, out param) && Execute(cmd, param))
            return true;
        if (TryResolveFromPageViewModel(interfaceType, out cmd, out param) && Execute(cmd, param))
            return true;
        return false;
    }


    /// <summary>
    /// Only the focused element itself is checked, not its ancestors, and a root that is not loaded
    /// gives false.
    /// </summary>
    private bool TryResolveFromFocused(Type it, out ICommand? command, out object? parameter)
    {
        command = null;
        parameter = null;

        if (!IsRootReady)
            return false;

        if (GetFocused() is not FrameworkElement fe)
            return false;

        // When the Tag holds a MAUI handler, the MAUI element itself is tested rather than its
        // BindingContext; otherwise the native DataContext is used.
        object? ctx = fe.Tag is Microsoft.Maui.IElementHandler h && h.VirtualView is BindableObject view ? view
              : fe.DataContext;

        // ask each level autonomously
        return ctx is not null && TryGetCommand(ctx, it, out command, out parameter);
    }


    /// <summary>
    /// While a scope is pushed the source is the visual root set by PushScope, otherwise the
    /// window's page. The element is checked before its BindingContext, so an interface implemented
    /// by the view takes priority over its view model.
    /// </summary>
    private bool TryResolveFromScopeRoot(Type it, out ICommand? command, out object? parameter)
    {
        command = null;
        parameter = null;

        var root = (_scopes.Count > 0) ? _visualRoot : _window?.Page;
        if (root is null)
            return false;

        // root itself
        if (TryGetCommand(root, it, out command, out parameter))
            return true;

        // root BindingContext
        return root is BindableObject bo
            && bo.BindingContext is not null
            && TryGetCommand(bo.BindingContext, it, out command, out parameter);
    }


    private bool TryResolveFromShellViewModel(Type it, out ICommand? command, out object? parameter)
    {
        command = null;
        parameter = null;

        // Null when the window's page is not an AppShellBase or has no binding context, which
        // makes this level report false.
        var shell = (_window?.Page as Zendavia.Shells.Abstractions.AppShellBase)?.BindingContext;

        return shell is not null
            && TryGetCommand(shell, it, out command, out parameter);
    }


    /// <summary>
    /// Uses the shell's current page, unwrapped one level when it is a NavigationPage, so the view
    /// model of the page being shown receives the command.
    /// </summary>
    private bool TryResolveFromPageViewModel(Type it, out ICommand? command, out object? parameter)
    {
        command = null;
        parameter = null;

        var root = _window?.Page as Zendavia.Shells.Abstractions.AppShellBase;
        if (root is null)
            return false;

        Page page = root.CurrentPage;

        if (page is NavigationPage np && np.CurrentPage is { } realPage)
            page = realPage;

        // use the VM associated with the page.
        var pageDataContext = page?.BindingContext;

        return pageDataContext is not null
            && TryGetCommand(pageDataContext, it, out command, out parameter);
    }


    /// <summary>
    /// Runs the command only when CanExecute accepts the parameter and returns whether it ran.
    /// </summary>
    private static bool Execute(ICommand? cmd, object? param)
    {
        if (cmd is not null && cmd.CanExecute(param))
        {
            cmd.Execute(param);
            return true;
        }
        return false;
    }



    /// <summary>
    /// Schedules EnsureFirstFocusAsync on the root's dispatcher when input arrives with nothing
    /// interactive focused. It returns false only when the root is not ready or has no dispatcher
    /// queue; an open Accept drop-down, a recent request or a fresh enqueue all return true, so the
    /// button counts as handled. Requests less than 150 ms apart collapse: presses at 0 and 100 ms
    /// enqueue once.
    /// </summary>
    private bool TryQueueFocusRecovery(string reason)
    {
        if (!IsRootReady || _root?.DispatcherQueue is null)
            return false;

        if (_activeComboBoxFromAccept is not null)
        {
            if (_activeComboBoxFromAccept is not null && _activeComboBoxFromAccept.IsDropDownOpen)
            {
                return true;
            }
        }

        var now = DateTimeOffset.Now;
        if (now - _lastFocusRecoveryEnqueue < FocusRecoveryCooldown)
            return true;

        _lastFocusRecoveryEnqueue = now;

        Log(Snapshot($"FocusRecovery: enqueue ({reason})"));

        // Exceptions are caught inside the delegate because nothing awaits the queued async
        // lambda.
        _root.DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, async () =>
        {
            try
            {
                var ok = await EnsureFirstFocusAsync();
                Log(Snapshot($"FocusRecovery: EnsureFirstFocusAsync ok={ok} ({reason})"));
            }
            catch (Exception ex)
            {
                Log($"FocusRecovery: exception {ex.GetType().Name}: {ex.Message}");
            }
        });

        return true;
    }

    /// <summary>
    /// Maps a direction to its move interface; Next and Previous have none and use IFocusMoveDown
    /// as the fallback.
    /// </summary>
    private bool Move(FocusDirection dir)
    {
        Type? fallBack = dir switch
        {
            FocusDirection.Down => typeof(IFocusMoveDown),
            FocusDirection.Up => typeof(IFocusMoveUp),
            FocusDirection.Left => typeof(IFocusMoveLeft),
            FocusDirection.Right => typeof(IFocusMoveRight),
            _ => null,
        };

        if (fallBack is null)
            return MoveOrRoute(dir ,typeof(IFocusMoveDown));

        return MoveOrRoute(dir, fallBack);
    }


    /// <summary>
    /// False when the element has no handler, its platform view is not a DependencyObject, or WinUI
    /// declines the focus request.
    /// </summary>
    public async Task<bool> TryFocusAsync(VisualElement element)
    {
        if (element?.Handler?.PlatformView is not DependencyObject platformView)
            return false;

        var result = await Microsoft.UI.Xaml.Input.FocusManager.TryFocusAsync(platformView, FocusState.Programmatic);
        return result.Succeeded;
    }

    /// <summary>
    /// Activates the focused element through UI Automation: it climbs to the nearest actionable
    /// ancestor and applies the first pattern its peer exposes, in the order Invoke, Toggle,
    /// SelectionItem, ExpandCollapse. Returns false when nothing is focused, no actionable ancestor
    /// exists or the peer offers none of these patterns.
    /// </summary>
    public bool SelectFocused()
    {
        if (!IsRootReady)
            return false;

        var start = GetFocused();
        if (start is null)
        {
            return false;
        }

        var fe = FindActionableAncestor(start);
        if (fe is null)
        {
            return false;
        }

        var peer = GetPeer(fe);
        if (peer is null)
        {
            return false;
        }

        if (TryInvokePattern<IInvokeProvider>(peer, PatternInterface.Invoke, p => p.Invoke()))
        {
            return true;
        }

        if (TryInvokePattern<IToggleProvider>(peer, PatternInterface.Toggle, p => p.Toggle()))
        {
            return true;
        }

        if (TryInvokePattern<ISelectionItemProvider>(peer, PatternInterface.SelectionItem, p => p.Select()))
        {
            return true;
        }

        // ExpandCollapse is used as a toggle: Collapsed or PartiallyExpanded expands, while
        // Expanded or LeafNode collapses.
        if (TryInvokePattern<IExpandCollapseProvider>(peer, PatternInterface.ExpandCollapse, p =>
        {
            if (p.ExpandCollapseState is ExpandCollapseState.Collapsed or ExpandCollapseState.PartiallyExpanded)
                p.Expand();
            else
                p.Collapse();
        }))
        {
            return true;
        }

        return false;
    }

    private static AutomationPeer? GetPeer(FrameworkElement fe)
    {
        // Reuses the element's existing automation peer when there is one and creates it
        // otherwise.
        return FrameworkElementAutomationPeer.FromElement(fe) ?? FrameworkElementAutomationPeer.CreatePeerForElement(fe);
    }

    /// <summary>
    /// Returns true as soon as the peer exposes the pattern and invoke has run; exceptions from
    /// invoke reach the caller.
    /// </summary>
    private static bool TryInvokePattern<T>(AutomationPeer peer, PatternInterface pattern, Action<T> invoke) where T : class
    {
        var pat = peer.GetPattern(pattern) as T;
        if (pat is null)
            return false;

        invoke(pat);
        return true;
    }

    /// <summary>
    /// Handle returned by the scope methods; the flag makes Dispose idempotent, so disposing twice
    /// pops the scope stack only once.
    /// </summary>
    private sealed class Scope : IDisposable
    {
        private readonly Action _onDispose;
        private bool _disposed;

        public Scope(Action onDispose)
        {
            _onDispose = onDispose;
        }

        public void Dispose()
        {
            if (_disposed)
                return;

            _disposed = true;

            _onDispose();
        }
    }

    /// <summary>
    /// Returns null while another popup scope is active, so popups never stack.
    /// </summary>
    public IDisposable? PushPopupScope(VisualElement newVisual, VisualElement? commandRoot = null)
    {
        if (_activeScopeIsPopup)
            return null;

        return PushScopeCore(newVisual, commandRoot, isPopup: true);
    }

    /// <summary>
    /// Distance in pixels moved by one pan step.
    /// </summary>
    private const double DefaultPanStep = 60;

    public IDisposable? PushScope(VisualElement newVisual, VisualElement? commandRoot = null)
        => PushScopeCore(newVisual, commandRoot, isPopup: false);

    /// <summary>
    /// Makes newVisual's native view the current root and records the previous root, visual root
    /// and focus on the stack. Returns null without changing state when newVisual has no native
    /// FrameworkElement, either root lacks a XamlRoot, or a non-popup scope would go over a popup.
    /// commandRoot, when given, replaces newVisual as the source for scope-root commands.
    /// </summary>
    private IDisposable? PushScopeCore(VisualElement newVisual, VisualElement? commandRoot, bool isPopup)
    {
        var newRoot = newVisual.Handler?.PlatformView as FrameworkElement;
        if (newRoot is null)
            return null;

        if (_root?.XamlRoot is null || newRoot.XamlRoot is null)
            return null;

        // If a popup is active, never stack another scope on top of it.
        if (_activeScopeIsPopup && !isPopup)
            return null;

        var targetToRestore = GetFocused();

        _scopes.Push((_root, _root.XamlRoot, _visualRoot, targetToRestore));

        _root = newRoot;
        _visualRoot = commandRoot ?? newVisual;

        if (isPopup)
            _activeScopeIsPopup = true;

        // Focus is requested later through the dispatcher queue rather than inline, and the result
        // of TryFocusAsync is discarded.
        var actionable = FindFirstFocusableDescendant(newRoot);
        if (actionable is not null)
        {
            var dq = newRoot.DispatcherQueue;
            if (dq is not null)
            {
                dq.TryEnqueue(() =>
                {
                    _ = Microsoft.UI.Xaml.Input.FocusManager.TryFocusAsync(actionable, FocusState.Programmatic);
                });
            }
        }

        // Disposing clears the popup flag, then restores the top stack entry and its saved focus.
        // An empty stack, as after ForceResetToWindowRoot, resets to the window root instead.
        return new Scope(() =>
        {
            if (isPopup)
                _activeScopeIsPopup = false;

            // Normal pop path
            if (_scopes.TryPop(out var prev))
            {
                _root = prev.Root;
                _visualRoot = prev.VisualRoot;

                RestoreFocus(prev.FocusedBefore);
                return;
            }

            // last one out of focus scope turns off the lights. (default to window.page)
            ForceResetToWindowRoot();
        });
    }

    /// <summary>
    /// Drops every scope, the popup flag and the tracked ComboBox, then re-attaches the window's
    /// content as root and its page as visual root. This is also how a root comes back after the
    /// root's Unloaded event cleared it. After Teardown the window is null, so only the stack and
    /// flags are reset and the visual root becomes null.
    /// </summary>
    public void ForceResetToWindowRoot()
    {
        _scopes.Clear();
        _activeScopeIsPopup = false;
        _activeComboBoxFromAccept = null;

        // default back to window.
        if (_window != null)
            TryAttachRoot(_window);

        _visualRoot = _window?.Page;
    }

    /// <summary>
    /// Queues focus restoration after a scope closes, trying in turn the element focused before the
    /// scope if it is still loaded, in the current root's XamlRoot and interactive; then the first
    /// interactive descendant of the root; then a tab-order move. All exceptions are swallowed, and
    /// the root is read when the delegate runs, not when it is queued.
    /// </summary>
    private void RestoreFocus(DependencyObject? target)
    {
        if (_root?.DispatcherQueue is null)
            return;

        if (_root.XamlRoot is null)
            return;

        _root.DispatcherQueue.TryEnqueue(async () =>
        {
            try
            {
                if (target is FrameworkElement fe
                    && fe.IsLoaded
                    && fe.XamlRoot == _root.XamlRoot
                    && IsInteractive(target))
                {
                    var r = await Microsoft.UI.Xaml.Input.FocusManager.TryFocusAsync(target, FocusState.Programmatic);
                    if (r.Succeeded)
                        return;
                }

                var candidate = FindFirstInteractiveDescendant(_root);
                if (candidate is not null)
                {
                    var r2 = await Microsoft.UI.Xaml.Input.FocusManager.TryFocusAsync(candidate, FocusState.Programmatic);
                    if (r2.Succeeded)
                        return;
                }

                try
                {
                    Microsoft.UI.Xaml.Input.FocusManager.TryMoveFocus(FocusNavigationDirection.Next, GetOptions());
                }
                catch
                {
                }
            }
            catch
            {
            }
        });
    }

    /// <summary>
    /// Walks up from d to the nearest enabled, visible tab-stop Control that is one of the listed
    /// clickable or selectable types, or whose automation peer offers Invoke, Toggle, SelectionItem
    /// or ExpandCollapse. Returns null when no ancestor qualifies.
    /// </summary>
    private static FrameworkElement? FindActionableAncestor(DependencyObject? d)
    {
        while (d is not null)
        {
            if (d is FrameworkElement fe && IsEnabledVisibleTabStop(fe))
            {
                if (fe is ButtonBase
                    || fe is HyperlinkButton
                    || fe is ToggleSwitch
                    || fe is CheckBox
                    || fe is RadioButton
                    || fe is ListViewItem
                    || fe is GridViewItem
                    || fe is NavigationViewItem
                    || fe is ListBoxItem
                    || fe is ComboBoxItem)
                {
                    return fe;
                }

                var peer = FrameworkElementAutomationPeer.FromElement(fe) ?? FrameworkElementAutomationPeer.CreatePeerForElement(fe);
                if (peer?.GetPattern(PatternInterface.Invoke) is IInvokeProvider) return fe;
                if (peer?.GetPattern(PatternInterface.Toggle) is IToggleProvider) return fe;
                if (peer?.GetPattern(PatternInterface.SelectionItem) is ISelectionItemProvider) return fe;
                if (peer?.GetPattern(PatternInterface.ExpandCollapse) is IExpandCollapseProvider) return fe;
            }

            d = VisualTreeHelper.GetParent(d);
        }

        return null;
    }

    /// <summary>
    /// Any FrameworkElement that is not a Control returns false, so panels and text elements are
    /// passed over by FindActionableAncestor.
    /// </summary>
    private static bool IsEnabledVisibleTabStop(FrameworkElement fe)
    {
        if (fe is Control ctrl
            && ctrl.IsEnabled
            && fe.Visibility == Visibility.Visible)
        {
            return (fe as Control)?.IsTabStop ?? true;
        }

        return false;
    }

    /// <summary>
    /// Retries attaching the root whenever the window's handler changes; after a success both
    /// window subscriptions are removed, while on failure they stay so the next change tries again.
    /// </summary>
    private void OnWindowHandlerChanged(object? s, EventArgs e)
    {
        Log(Snapshot("OnWindowHandlerChanged: enter"));

        if (_window is null)
            return;

        if (TryAttachRoot(_window))
        {
            Log(Snapshot("OnWindowHandlerChanged: attached root OK"));

            if (_pendingHandlerChanged is not null)
            {
                _window.HandlerChanged -= _pendingHandlerChanged;
                _pendingHandlerChanged = null;
            }

            _window.Destroying -= OnWindowDestroying;
        }
        else
        {
            Log(Snapshot("OnWindowHandlerChanged: attach root FAILED"));
        }
    }

    /// <summary>
    /// Releases the root and window subscriptions if the window is destroyed before a handler ever
    /// arrived.
    /// </summary>
    private void OnWindowDestroying(object? s, EventArgs e)
    {
        Teardown();
    }

    /// <summary>
    /// Succeeds only when the window's platform view is a MauiWinUIWindow whose Content is a
    /// FrameworkElement; that content becomes the root and the window's page the visual root.
    /// </summary>
    private bool TryAttachRoot(Window window)
    {
        if (window.Handler?.PlatformView is Microsoft.Maui.MauiWinUIWindow winUiWindow &&
                winUiWindow.Content is FrameworkElement rootContent)
        {
            _visualRoot = window.Page;

            HookRoot(rootContent);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Loaded only logs; Unloaded clears the root, which leaves GetFocused returning null and most
    /// input returning false until ForceResetToWindowRoot attaches a root again.
    /// </summary>
    private void HookRoot(FrameworkElement root)
    {
        _root = root;

        Log(Snapshot("HookRoot"));

        _root.Loaded += OnRootLoaded;
        _root.Unloaded += OnRootUnloaded;
    }

    private void OnRootLoaded(object? sender, RoutedEventArgs e)
    {
        Log(Snapshot("Root Loaded"));
        DumpFocusAncestors("Root Loaded ancestors", max: 10);

    }
    private void OnRootUnloaded(object? sender, RoutedEventArgs e)
    {
        Log(Snapshot("Root Unloaded"));

        UnhookRoot();
    }

    /// <summary>
    /// Clears the root even when none was attached, after removing both root handlers.
    /// </summary>
    private void UnhookRoot()
    {
        if (_root is not null)
        {
            try { _root.Loaded -= OnRootLoaded; } catch { }
            try { _root.Unloaded -= OnRootUnloaded; } catch { }
        }

        Log(Snapshot("UnhookRoot"));

        _root = null;
    }

    /// <summary>
    /// Unhooks the root and removes any pending window subscriptions, then forgets the window, so
    /// later resets cannot re-attach it.
    /// </summary>
    private void Teardown()
    {

        // kill the root
        UnhookRoot();

        // kill the window.
        if (_window is not null)
        {
            if (_pendingHandlerChanged is not null)
            {
                try { _window.HandlerChanged -= _pendingHandlerChanged; } catch { }
                _pendingHandlerChanged = null;
            }

            try { _window.Destroying -= OnWindowDestroying; } catch { }
        }

        _window = null;
    }

    /// <summary>
    /// Finds the ComboBox that d is or belongs to; an item container whose owning ItemsControl is
    /// not a ComboBox gives null.
    /// </summary>
    private static ComboBox? GetOwningComboBox(DependencyObject? d)
    {
        if (d is null)
            return null;

        if (d is ComboBox cb)
            return cb;

        if (d is ComboBoxItem cbi)
            return ItemsControl.ItemsControlFromItemContainer(cbi) as ComboBox;

        if (d is SelectorItem si)
            return ItemsControl.ItemsControlFromItemContainer(si) as ComboBox;

        return null;
    }

    /// <summary>
    /// Handles Accept on a ComboBox or one of its items, or while a ComboBox opened by Accept is
    /// tracked. A closed drop-down is opened and tracked; an open one selects the focused item
    /// container when it maps to a different item, then closes. Returns false only when no ComboBox
    /// is involved, letting Accept fall through to SelectFocused.
    /// </summary>
    private bool TryHandleComboBoxAccept(DependencyObject? start)
    {
        var cb = _activeComboBoxFromAccept;

        var actionable = FindActionableAncestor(start) ?? start;
        if (cb is null)
        {
            cb = GetOwningComboBox(actionable);
        }

        if (cb is null)
            return false;

        // Focused ON the ComboBox => open only (do not forward into item)
        if (!cb.IsDropDownOpen)
        {
            cb.IsDropDownOpen = true;

            _activeComboBoxFromAccept = cb;
            ArmComboTeardown(cb);
            PlaySound(Zendavia.Services.Audio.SoundEffectKeys.Open);

            return true;
        }

        // Focused ON the open item => select it, then close
        if (actionable is ComboBoxItem itemContainer)
        {
            var item = cb.ItemFromContainer(itemContainer);
            if (item is not null && !Equals(cb.SelectedItem, item))
                cb.SelectedItem = item;
        }
        else if (actionable is SelectorItem selectorItem)
        {
            var item = cb.ItemFromContainer(selectorItem);
            if (item is not null && !Equals(cb.SelectedItem, item))
                cb.SelectedItem = item;
        }

        // Closing raises DropDownClosed, whose handler from ArmComboTeardown clears the tracking.
        cb.IsDropDownOpen = false;

        return true;
    }

    /// <summary>
    /// The ComboBox whose drop-down Accept opened; while it is set and open it takes Accept and
    /// Cancel and blocks panning and focus recovery.
    /// </summary>
    private ComboBox? _activeComboBoxFromAccept;

    /// <summary>
    /// The handler removes itself on the next DropDownClosed and clears the tracked ComboBox only
    /// if it is still this one, so a ComboBox tracked later is not forgotten.
    /// </summary>
    private void ArmComboTeardown(ComboBox cb)
    {
        void OnDropDownClosed(object? s, object e)
        {
            cb.DropDownClosed -= OnDropDownClosed;
            if (ReferenceEquals(_activeComboBoxFromAccept, cb))
                _activeComboBoxFromAccept = null;
        }

        cb.DropDownClosed -= OnDropDownClosed;
        cb.DropDownClosed += OnDropDownClosed;
    }

    /// <summary>
    /// Closes an open drop-down, either the tracked one or the one owning the focused element, with
    /// the close sound. A closed or absent ComboBox returns false so Cancel goes on to IFocusCancel
    /// routing.
    /// </summary>
    private bool TryHandleComboBoxCancel(DependencyObject? start)
    {
        var cb = _activeComboBoxFromAccept;
        if (cb is null)
        {
            var actionable = FindActionableAncestor(start) ?? start;
            cb = GetOwningComboBox(actionable);
        }

        if (cb is not { IsDropDownOpen: true })
            return false;

        PlaySound(Zendavia.Services.Audio.SoundEffectKeys.Close);
        cb.IsDropDownOpen = false;
        return true;
    }


    /// <summary>
    /// Sound failures are swallowed so a missing effect never stops navigation.
    /// </summary>
    private void PlaySound(string key)
    {
        try { _soundEffectService.Play(key); }
        catch { }
    }

    /// <summary>
    /// Minimum gaps: 150 ms between queued focus recoveries and 250 ms between sounds for routed
    /// scroll commands.
    /// </summary>
    private static readonly TimeSpan FocusRecoveryCooldown = TimeSpan.FromMilliseconds(150);
    private static readonly TimeSpan ScrollRouteSoundCooldown = TimeSpan.FromMilliseconds(250);

    /// <summary>
    /// Example: routed scrolls at 0, 100, 200 and 300 ms play the sound at 0 and 300 ms only, since
    /// each gap is measured from the last sound played. Starting from MinValue lets the first call
    /// always play.
    /// </summary>
    private void TryPlayScrollRouteSound(string key)
    {
        var now = DateTimeOffset.Now;
        if (now - _lastPlayedScrollRouteSoundTime < ScrollRouteSoundCooldown)
            return;

        _lastPlayedScrollRouteSoundTime = now;
        PlaySound(key);
    }

    /// <summary>
    /// Plays the scroll sound only when strictly more than 100 ms have passed since the last one;
    /// at exactly 100 ms it stays silent.
    /// </summary>
    private void TryPlayPanSound()
    {
        var now = DateTimeOffset.Now;

        if (now - _lastPlayedPanSoundTime is TimeSpan tm && tm > _lastPlayedPanSoundIncrement)
        {
            _lastPlayedPanSoundTime = now;
            PlaySound(Zendavia.Services.Audio.SoundEffectKeys.Scroll);
        }
    }

    /// <summary>
    /// The open sound plays only when an automation pattern was applied.
    /// </summary>
    private bool SelectFocusedWithSound()
    {
        var changed = SelectFocused();
        if (changed)
            PlaySound(Zendavia.Services.Audio.SoundEffectKeys.Open);
        return changed;
    }

    private bool RouteInputWithSound(Type interfaceType, string soundKey)
    {
        var routed = RouteInput(interfaceType);
        if (routed)
            PlaySound(soundKey);
        return routed;
    }

    /// <summary>
    /// Routes scroll commands before looking at focus, so a page with nothing focused can still
    /// receive them; only when no command handles it does it pan, which needs an interactive
    /// focused element. Unlike MoveOrRoute, panning here is not blocked by a pushed scope.
    /// </summary>
    private bool ScrollOrRouteWithSound(FocusDirection dir, Type fallbackInterface)
    {
        // Let unfocused pages keep receiving scroll commands.
        if (RouteInput(fallbackInterface))
        {
            // We will throttle these sounds because some plugin can fire scroll messages non-stop while scrolling quickly which will make a garbled mess.
            TryPlayScrollRouteSound(Zendavia.Services.Audio.SoundEffectKeys.Swish);
            return true;
        }

        return TryPan(dir);
    }

    /// <summary>
    /// False after Unloaded has cleared the root, as well as before it loads.
    /// </summary>
    private bool IsRootReady => _root is not null && _root.IsLoaded;

    /// <summary>
    /// Restricts focus search to the current root, which is the scope root while a scope is pushed.
    /// </summary>
    private FindNextElementOptions GetOptions()
    {
        return new FindNextElementOptions
        {
            SearchRoot = _root
        };
    }

    private readonly Zendavia.Services.Audio.Interfaces.ISoundEffectService _soundEffectService;
    private EventHandler? _pendingHandlerChanged;
    /// <summary>
    /// Starts at MinValue so the first recovery request is never throttled.
    /// </summary>
    private DateTimeOffset _lastFocusRecoveryEnqueue = DateTimeOffset.MinValue;
    private Window? _window;
    private FrameworkElement? _root;

    /// <summary>
    /// MAUI element searched for scope-root commands: the window page normally, the command root or
    /// pushed visual while a scope is active.
    /// </summary>
    private VisualElement? _visualRoot;
    private DateTimeOffset _lastPlayedPanSoundTime = DateTimeOffset.MinValue;
    /// <summary>
    /// Minimum gap between pan sounds, held per instance unlike the static cooldowns.
    /// </summary>
    private TimeSpan _lastPlayedPanSoundIncrement = TimeSpan.FromMilliseconds(100);
    private DateTimeOffset _lastPlayedScrollRouteSoundTime = DateTimeOffset.MinValue;
    private bool _disposed;
    /// <summary>
    /// True while a popup scope is on the stack; it stops another popup and any normal scope from
    /// being pushed over it.
    /// </summary>
    private bool _activeScopeIsPopup;

    private void ThrowIfDisposed()
    {
        if (_disposed)
            throw new ObjectDisposedException(nameof(FocusManager));
    }

    /// <summary>
    /// Idempotent; the first call releases all root and window subscriptions through Teardown.
    /// </summary>
    public void Dispose()
    {
        if (_disposed)
            return;

        _disposed = true;
        Teardown();
    }
}
