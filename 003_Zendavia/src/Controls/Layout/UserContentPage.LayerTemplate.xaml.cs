/*
 * Builds a layered page layout in code and returns it. A one-cell root grid holds five named child
 * grids, all hidden at start, with a content presenter added last. Each grid's name is registered
 * in a name scope attached to the root so it can be looked up by name later.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.Controls.Layout;

public partial class UserContentPage : global::Zendavia.Pages.Abstractions.PageBase{
	/// <summary>
	/// Each call creates a new, separate tree with its own name scope.
	/// </summary>
	private object LoadLayerTemplate ()
	{
		var mainGrid = new global::Microsoft.Maui.Controls.Grid ();
		// The scope is attached to the root grid, so name lookups from anywhere in this tree
		// resolve against these registrations.
		global::Microsoft.Maui.Controls.Internals.INameScope nameScope = new global::Microsoft.Maui.Controls.Internals.NameScope ();
		global::Microsoft.Maui.Controls.Internals.NameScope.SetNameScope (mainGrid, nameScope);
		nameScope.RegisterName ("MainGrid", (mainGrid));
		// The name is used as the StyleId only when no StyleId is already set.
		mainGrid.StyleId = mainGrid.StyleId ?? ("MainGrid");
		var backgroundImageGrid = new global::Microsoft.Maui.Controls.Grid ();
		nameScope.RegisterName ("BackgroundImageGrid", (backgroundImageGrid));
		backgroundImageGrid.StyleId = backgroundImageGrid.StyleId ?? ("BackgroundImageGrid");
		var backgroundOverlayGrid = new global::Microsoft.Maui.Controls.Grid ();
		nameScope.RegisterName ("BackgroundOverlayGrid", (backgroundOverlayGrid));
		backgroundOverlayGrid.StyleId = backgroundOverlayGrid.StyleId ?? ("BackgroundOverlayGrid");
		var ForegroundPageGrid = new global::Microsoft.Maui.Controls.Grid ();
		nameScope.RegisterName ("ForegroundPageGrid", (ForegroundPageGrid));
		ForegroundPageGrid.StyleId = ForegroundPageGrid.StyleId ?? ("ForegroundPageGrid");
		var ForegroundOverlayGrid = new global::Microsoft.Maui.Controls.Grid ();
		nameScope.RegisterName ("ForegroundOverlayGrid", (ForegroundOverlayGrid));
		ForegroundOverlayGrid.StyleId = ForegroundOverlayGrid.StyleId ?? ("ForegroundOverlayGrid");
		var TopBarOverrideGrid = new global::Microsoft.Maui.Controls.Grid ();
		nameScope.RegisterName ("TopBarOverrideGrid", (TopBarOverrideGrid));
		TopBarOverrideGrid.StyleId = TopBarOverrideGrid.StyleId ?? ("TopBarOverrideGrid");
		var contentPresenter = new global::Microsoft.Maui.Controls.ContentPresenter ();
		// One star column and one star row put every child in the same cell. Children fill the
		// root and overlap, with later children drawn above earlier ones unless a ZIndex changes
		// that.
		mainGrid.ColumnDefinitions = new global::Microsoft.Maui.Controls.ColumnDefinitionCollection (new global::Microsoft.Maui.Controls.ColumnDefinition (global::Microsoft.Maui.GridLength.Star));
		mainGrid.RowDefinitions = new global::Microsoft.Maui.Controls.RowDefinitionCollection (new global::Microsoft.Maui.Controls.RowDefinition (global::Microsoft.Maui.GridLength.Star));
		// The string "false" goes through the visibility converter, so each layer grid starts
		// hidden until other code shows it.
		backgroundImageGrid.SetValue (global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.VisualElement.VisibilityConverter ().ConvertFromInvariantString ("false"));
		mainGrid.Children.Add (backgroundImageGrid);
		backgroundOverlayGrid.SetValue (global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.VisualElement.VisibilityConverter ().ConvertFromInvariantString ("false"));
		mainGrid.Children.Add (backgroundOverlayGrid);
		ForegroundPageGrid.SetValue (global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.VisualElement.VisibilityConverter ().ConvertFromInvariantString ("false"));
		mainGrid.Children.Add (ForegroundPageGrid);
		ForegroundOverlayGrid.SetValue (global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.VisualElement.VisibilityConverter ().ConvertFromInvariantString ("false"));
		mainGrid.Children.Add (ForegroundOverlayGrid);
		TopBarOverrideGrid.SetValue (global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.VisualElement.VisibilityConverter ().ConvertFromInvariantString ("false"));
		mainGrid.Children.Add (TopBarOverrideGrid);
		// The content presenter is added last, so it sits above all five layer grids.
		mainGrid.Children.Add (contentPresenter);
		// The root grid is returned as a plain object.
		return mainGrid;
	}
}
