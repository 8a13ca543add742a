// Stands in for Microsoft.UI.Xaml.Automation (.Peers, .Provider) of WinUI 3: automation peers and
// the control patterns they expose. A peer acts on the stand-in controls: Invoke clicks a button,
// Toggle flips a toggle button or switch, SelectionItem selects an item container's content in its
// selector, ExpandCollapse opens or closes a combo box.
using Microsoft.UI.Xaml.Automation.Provider;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace Microsoft.UI.Xaml.Automation
{
	/// <summary>
	/// A weak table keeps one peer per element. A single FrameworkElementAutomationPeer class
	/// serves every pattern, and GetPattern returns the peer itself when the owner's type fits that
	/// pattern.
	/// </summary>
	public enum ExpandCollapseState { Collapsed = 0, Expanded = 1, PartiallyExpanded = 2 }
}

namespace Microsoft.UI.Xaml.Automation.Provider
{
	using Microsoft.UI.Xaml.Automation;

	public interface IInvokeProvider { void Invoke(); }

	public interface IToggleProvider
	{
		void Toggle();
	}

	public interface ISelectionItemProvider
	{
		void Select();
	}

	public interface IExpandCollapseProvider
	{
		ExpandCollapseState ExpandCollapseState { get; }
		void Expand();
		void Collapse();
	}
}

namespace Microsoft.UI.Xaml.Automation.Peers
{
	using Microsoft.UI.Xaml.Automation;

	public enum PatternInterface { Invoke = 0, ExpandCollapse = 6, SelectionItem = 11, Toggle = 15 }

	public class AutomationPeer : DependencyObject
	{
		public object GetPattern(PatternInterface patternInterface) => GetPatternCore(patternInterface);
		protected virtual object GetPatternCore(PatternInterface patternInterface) => null;
	}

	public class FrameworkElementAutomationPeer : AutomationPeer, IInvokeProvider, IToggleProvider, ISelectionItemProvider, IExpandCollapseProvider
	{
		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<UIElement, AutomationPeer> _peers = new();

		public FrameworkElementAutomationPeer(FrameworkElement owner) { Owner = owner; }

		public UIElement Owner { get; }

		public static AutomationPeer FromElement(UIElement element) => _peers.TryGetValue(element, out var p) ? p : null;

		/// <summary>
		/// This always makes a FrameworkElementAutomationPeer, unlike WinUI, which makes the
		/// control's own peer type through OnCreateAutomationPeer.
		/// </summary>
		public static AutomationPeer CreatePeerForElement(UIElement element)
			=> element is FrameworkElement fe ? _peers.GetValue(element, _ => new FrameworkElementAutomationPeer(fe)) : null;

		protected override object GetPatternCore(PatternInterface patternInterface) => patternInterface switch
		{
			PatternInterface.Invoke when Owner is ButtonBase and not ToggleButton => this,
			PatternInterface.Toggle when Owner is ToggleButton or ToggleSwitch => this,
			PatternInterface.SelectionItem when Owner is SelectorItem => this,
			PatternInterface.ExpandCollapse when Owner is ComboBox => this,
			_ => null,
		};

		void IInvokeProvider.Invoke() => (Owner as ButtonBase)?.RaiseClick();

		void IToggleProvider.Toggle()
		{
			if (Owner is ToggleSwitch s) s.IsOn = !s.IsOn;
			else if (Owner is ToggleButton b) b.IsChecked = b.IsChecked != true;
		}

		void ISelectionItemProvider.Select()
		{
			if (Owner is not SelectorItem item) return;
			for (var p = VisualTreeParent(item); p != null; p = VisualTreeParent(p))
				if (p is Selector selector) { selector.SelectedItem = selector.ItemFromContainer(item) ?? item.Content; break; }
		}

		ExpandCollapseState IExpandCollapseProvider.ExpandCollapseState
			=> (Owner as ComboBox)?.IsDropDownOpen == true ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed;
		void IExpandCollapseProvider.Expand() { if (Owner is ComboBox c) c.IsDropDownOpen = true; }
		void IExpandCollapseProvider.Collapse() { if (Owner is ComboBox c) c.IsDropDownOpen = false; }

		private static DependencyObject VisualTreeParent(DependencyObject d) => Microsoft.UI.Xaml.Media.VisualTreeHelper.GetParent(d);
	}
}
