/*
 * Wraps a graph in a content view made of a Header view, an IGraphDrawable that paints the graph,
 * and the Entries it shows. Setting Entries passes them to the current Drawable and repaints
 * graphGraphicsView, so the drawable always holds the data that gets drawn.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Zendavia.Controls.GraphViewNS;

namespace Zendavia.Controls;

public partial class GraphView : ContentView
{
	public static readonly BindableProperty HeaderProperty =
		BindableProperty.Create(
			nameof(Header),
			typeof(View),
			typeof(GraphView),
			default(View),
			BindingMode.OneWay);

	public static readonly BindableProperty DrawableProperty =
		BindableProperty.Create(
			nameof(Drawable),
			typeof(IGraphDrawable),
			typeof(GraphView),
			default(IGraphDrawable),
			BindingMode.OneWay);

	public static readonly BindableProperty EntriesProperty =
		BindableProperty.Create(
			nameof(Entries),
			typeof(IEnumerable<GraphEntry>),
			typeof(GraphView),
			default(IEnumerable<GraphEntry>),
			BindingMode.OneWay,
			propertyChanged: OnEntriesChanged);



	public GraphView()
	{
		InitializeComponent();
	}

	public View Header
	{
		get => (View)GetValue(HeaderProperty);
		set => SetValue(HeaderProperty, value);
	}

	public IGraphDrawable Drawable
	{
		get => (IGraphDrawable)GetValue(DrawableProperty);
		set => SetValue(DrawableProperty, value);
	}

	public IEnumerable<GraphEntry> Entries
	{
		get => (IEnumerable<GraphEntry>)GetValue(EntriesProperty);
		set => SetValue(EntriesProperty, value);
	}

/// <summary>
/// Calls InvalidateSelf on the drawable before repainting graphGraphicsView. Drawable must already
/// be set, because it is used without a null check.
/// </summary>
public void FullInvalidate()
{
    Drawable.InvalidateSelf();
    graphGraphicsView.Invalidate();
}

	private static void OnEntriesChanged(BindableObject bindable, object oldValue, object newValue)
	{
		// Entries set while Drawable is null reach no drawable. Drawable has no change callback,
		// so they are only handed over by a later change of Entries.
		if (bindable is not GraphView graphView || graphView.Drawable is not { } drawable)
			return;

		drawable.Entries = (IEnumerable<GraphEntry>)newValue;
		graphView.graphGraphicsView.Invalidate();
	}
}
