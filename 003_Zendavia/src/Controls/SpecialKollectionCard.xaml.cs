#if WINDOWS
using WinRT;
#endif

using CommunityToolkit.Mvvm.Input;
using System.Collections.Concurrent;
using Zendavia.Models;
using Zendavia.Models.Accounts.Inventories;
using Zendavia.ShellViewModels;
using Zendavia.ViewModels.Kollections;
using Zendavia.Controls;
using Zendavia.Extensions;

namespace Zendavia.Controls;

public partial class SpecialKollectionCard : GameMediaCore
{
	public SpecialKollectionCard()
	{
		this.InitializeComponent();
		this.RegisterParts(MediaHost, BackgroundImage, MuteButton);
	}

	public static readonly BindableProperty GameIdProperty =
		BindableProperty.Create(nameof(GameId), typeof(long), typeof(SpecialKollectionCard), 0L);

	/// <summary>The id of the game the card shows; the XAML binds it to the view model's Id.</summary>
	public long GameId
	{
		get => (long)GetValue(GameIdProperty);
		set => SetValue(GameIdProperty, value);
	}

	public new Zendavia.ViewModels.Kollections.DetailedKollectionGameViewModel? Game => base.BindingContext as Zendavia.ViewModels.Kollections.DetailedKollectionGameViewModel;

	protected override void OnPointerOverlayServiceCall()
	{
		bool isHovering = IsPreviewEnabled;
		if (!isHovering) return;

		Zendavia.ViewModels.Kollections.DetailedKollectionGameViewModel? item = Game;
		if (item is null) return;

        if (Window is not Zendavia.Windowing.ZendaviaWindow zendaviaWindow) return;
		if (zendaviaWindow.Shell?.OverlayService is null) return;

        var resourceKey = "DetailedKollectionHoverTemplate";

		if (!TryGetTemplate(resourceKey, out DataTemplate template)) return;

		var visualSize = this.GetActualRenderedSize();
		var visualPosition = this.GetScaledAndScrolledLocationOnScreen();

		var layoutItem = new Zendavia.Controls.SmartLayoutItem {
			LayoutKey = -1,
			CollapsedWidth = visualSize.Width,
			CollapsedHeight = visualSize.Height,
			ExpandedWidth = (visualSize.Width+0) * 1.5,
			ExpandedHeight = (visualSize.Height + 40) * 1.5,				
			ContentTemplate = template,
			TemplateContext = this,
			CloseDelayMs = 200
		};

		layoutItem.ShowAt(new Point(visualPosition.X, visualPosition.Y));
	}

	private bool TryGetTemplate(string key, out DataTemplate template)
	{
		template = null;
		if (Resources.TryGetValue(key, out var res) && res is DataTemplate dt) { template = dt; return true; }
		return false;
	}

}
