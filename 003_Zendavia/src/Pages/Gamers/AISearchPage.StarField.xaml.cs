using System.Collections.ObjectModel;
using Zendavia.Controls.Layout;
using Zendavia.Features.Gamers.Home.KreatorerCarousel;
using Zendavia.Features.Search;
using Zendavia.Features.Search.SearchKreator;
using Zendavia.Services.Database.AutoSave;
using Zendavia.Controls.Gamers;
using Zendavia.Controls.Search;
using Zendavia.Controls.SmartCard;
using Zendavia.Features.Gamers;
using Zendavia.Features.Gamers.Schedule.Social;
using Zendavia.Features.Gamers.Schedule;
using Zendavia.Features.Gamers.Schedule.Tales;
using Zendavia.Features.Gamers.Schedule.War;
using Zendavia.Features.Gamers.Schedule.Wz;
using Zendavia.Features.Gamers.Schedule.Youtube;
using Zendavia.Features.Legends;
using Zendavia.Features.LoadingData;
using Zendavia.Features.SmartCard;
using Zendavia.Features.Gamers.Home.Carousel;
using Zendavia.Services.Data;
using Zendavia.Services.Search;

using Zendavia.Services;
using Zendavia.Services.Drive;
using Zendavia.Services.Image;
using Zendavia.Services.Kreator;
using Zendavia.Models.Kreator;
using Zendavia.Services.LiveCache;
using Zendavia.Models.Search.Gamers;
using Zendavia.Models.StreamerStartBonus;
using Zendavia.Services.Search.Gamers;
using Zendavia.Services.StreamerStartBonus;
using Zendavia.Windows.Helpers;
using Zendavia.Agent.Models.Drive;
using Zendavia.Services.Drive.Properties.Office.Docs;
using Zendavia.Pages.Layout;
using Zendavia.Agent.Controls;
using Zendavia.Agent.Services.Ai;
using CommunityToolkit.Maui.Core.Platform;
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.Services.Search.Gamers.Mobile;
using Zendavia.Models.Smartcard;
using CommunityToolkit.Maui.Alerts;
using Zendavia.Models.Kai;
using Zendavia.Models.PageInformation;


namespace Zendavia.Pages.Gamers;


using Microsoft.Extensions.DependencyInjection;
using Zendavia.Models.Search;

public partial class AISearchPage : CoreContentPage, IPageWithInformation
{
	List<KaiQuery> Searches { get; set; } = [];
	private List<KaiQuery> _liveResults = [];
	
	// Track which baggrund spawns are still active (for cleanup on tab switch)
	private readonly Dictionary<int, FloatingBaggrundControl> _activeBaggrunde = new();
	public AISearchPage()
	{
		InitializeComponent();


		// Weak registration lets the page be collected without explicit unregistering.
		WeakReferenceMessenger.Default.Register<ShowSearchControlMessage>(this, (r,
			                data) =>
			                {
				                CollectionOfSearches.ItemsSource = Searches.TakeFirstXinListBetter(2);
				                AnimationWrapper.StartAnimation();

			                }

		);

		WeakReferenceMessenger.Default.Register<NewSearchDataAvailableMessage>(this,
			(r, message) =>
			{
				// Replaces the whole list, so any earlier live results are discarded.
				Searches= message.NewSearch.Searches.ToList();
				_liveResults = [];
				
				

				if (message.OpenAni)
				{
					top40Show.IsVisible = false;
					CollectionOfSearches.ItemsSource = Searches.TakeFirstXinListBetter(2);
					AnimationWrapper.StartAnimation();
				}
				else
				{
					
					top40Show.IsVisible = true;

					var items = new ObservableCollection<Kreator>();
					foreach (var greatIdea in Searches.TakeFirstXinListBetter(7))
					{
						items.Add(new ZendaviaKreator()
						{
							Image = greatIdea.Image,
							Title = greatIdea.Title,
					
						});
					}

					// The fourth card gets the larger hero size, and only when at least four
					// results are shown.
					if (items.Count > 3)
					{
						var hero = items[3];
						hero.ItemHeight = 219;
						hero.ItemWidth = 181;
					}
					
					top40Show.ItemsSource = items;
				}
				CollectionOfSearches.IsVisible = false;
			}
		);

		// Subscribe to live smartbar search updates
		WeakReferenceMessenger.Default.Register<SmartbarSearchUpdatedMessage>(this, (r, msg) =>
		{
			// Replace the current Searches with new smartbar results
			Searches = msg.Results.ToList();
			_liveResults = Searches.ToList();
			
			// Update the display
			if (CollectionOfSearches.IsVisible)
			{
				CollectionOfSearches.ItemsSource = Searches.TakeFirstXinListBetter(2);
			}
			else if (top40Show.IsVisible)
			{
				var items = new ObservableCollection<Kreator>();
				foreach (var item in Searches.TakeFirstXinListBetter(7))
				{
					items.Add(new ZendaviaKreator
					{
						Image = item.Image,
						Title = item.Title
					});
				}
				
				if (items.Count > 3)
				{
					// The fourth card gets the same hero sizing as in the new-data handler.
					items[3].ItemHeight = 219;
					items[3].ItemWidth = 181;
				}
				
				top40Show.ItemsSource = items;
			}
		});
	}

	// ══════════════════════════════════════════════════════════════════════════
	//  Baggrund (halo) spawn — called by StarFieldControl on every new star
	// ══════════════════════════════════════════════════════════════════════════

	private void OnBaggrundSpawned(int starId, Star star)
	{
		// The halo is built and stored on the main thread, where Tick and the lifecycle handlers
		// also read the map.
		MainThread.BeginInvokeOnMainThread(() =>
		{
			var halo = new FloatingBaggrundControl();
			_ = halo.Initialize(star, NetworkView, ZvezdochkaSpawnRadius);
			// Indexing by starId replaces any earlier halo for the same star instead of throwing
			// on a duplicate.
			_activeBaggrunde[starId] = halo;
		});
	}

	/// <summary>
	/// Drives per-halo fade parameters from the current network "spread" scale.
	/// </summary>
	private void ApplyNetworkScaleToHalos(double scale)
	{
		// Worked example: at scale 1 the floor is 0.01, at 1.5 it is 0.505 and at 2 it is 1.0.
		// Scales below 1 keep it at 0.01, and scales above 2 push it past 1.
		double controlFloor = 0.01 + 0.99 * Math.Max(0, scale - 1);
		// Incoming halos fade in step with the scale below 1 (scale 0.5 gives alpha 0.5). At 1 and
		// above they are held at full alpha.
		double incomingAlphaScale = scale < 1 ? scale : 1.0;
		// The exiting target grows from 1 at scale 0 to 10 at scale 1 and stays at 10 above that.
		// Scale 0.5 gives 5.5.
		double exitingScale = 1 + 9 * Math.Min(1, scale);

		// Iterate over a snapshot so the halo map can change while targets are being set.
		foreach (var halo in _activeBaggrunde.Values.ToList())
		{
			halo.FadingFactor.EnteringVisibilityThreshold = controlFloor;
			// Exiting halos take the larger target only while the network is spread past 1.
			// Otherwise every halo uses the incoming alpha.
			if (halo.Star.SpawnReason is SpawnReason.Exiting or SpawnReason.ExitingPushedOut && scale > 1)
				halo.FadingFactor.SetTarget(exitingScale);
			else
				halo.FadingFactor.SetTarget(incomingAlphaScale);
		}
	}

	private bool _pendingBaggrunde;

	private void StarField_StarAdded(StarFieldControl sender, Star newStar)
	{
		StarField.MarkAllZvezdochkyDirty();
		_ = CollectionOfSearches.ForceAnimationUpdate();
	}

	private void StarField_StarRemoved(StarFieldControl sender, Star removedStar)
	{
		StarField.MarkAllZvezdochkyDirty();
		_ = CollectionOfSearches.ForceAnimationUpdate();
	}

	private void StarField_Tick(StarFieldControl sender)
	{
		CollectionOfSearches.OnSupernovaTick();
		// Returning here leaves _pendingBaggrunde untouched, so a pending respawn waits until at
		// least one halo exists.
		if (_activeBaggrunde.Count == 0) return;

		if (_pendingBaggrunde)
			StarField.ForEachRendered((star, network) => network.ZvezdochkaSpawn(star));
		// The flag is cleared whether or not it was set, so a pending respawn runs once per
		// request.
		_pendingBaggrunde = false;

		Image? ZvezdochkaAt(Star star)
		{
			StarField.BoardGlow.Items.TryGetValue(star.UniqueId, out double f);
			return StarField.ZvezdochkaPool.Get(star.Color, FloatingZvezdochkaControl.EvenOdd(star), f);
		}

		StarField.ForEachRendered((star, network) =>
		{
			// Stars without a halo are skipped, so only halos spawned through OnBaggrundSpawned
			// get ticked.
			if (!_activeBaggrunde.TryGetValue(star.Id, out var halo)) return;
			// Guard against a race where Tick's snapshot still holds a star after the
			// message just detached it.
			if (!star.Position.IsFinite())
			{
				// The halo is dropped from the map before it is detached, so later ticks no longer
				// find it.
				_activeBaggrunde.Remove(star.Id);
				halo.DetachStar(network.Canvas);
				return;
			}
			// A halo is only attached and ticked when the pool yields an image. If it doesn't, the
			// halo simply waits for a later tick.
			if (ZvezdochkaAt(star) is Image z)
			{
				halo.AttachStar(network.Canvas, z);
				halo.Tick(star, network);
			}
		});
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();
		
		// Set the initial state
		_lastChatVisibleState = ZendaviaChatOverlay.Instance.Visible;

		// Paired with the unsubscribe in OnDisappearing, so repeated appearances don't stack
		// handlers.
		ZendaviaChatOverlay.Instance.PropertyChanged += OnChatVisibleChanged;

		// IMPORTANT: We do NOT clear anything here
		
		if (AnimationWrapper.IsCanvasCaptured)
		{
			// We're returning from detail - this will now find stars in the collection
			CollectionOfSearches.InitializeStarsInVisibleAreaFromData();
		}
		else
		{
			// Fresh start - but still don't clear if stars already exist
			if (this.CollectionOfSearches.AllExistingStars.Count == 0)
			{
				// A fresh start shows three results, but only when no stars exist yet, so existing
				// state is kept.
				CollectionOfSearches.ItemsSource = Searches.TakeFirstXinListBetter(3);
			}
		}
		
		if (CollectionOfSearches.IsVisible)
		{
			// Remember the rotation when the collection is shown, so later code can compare
			// against it.
			_lastKnownRotation = CollectionOfSearches.Rotation;
			if (animationIsOpen)
			{
				// With the animation open, the collection is put back in its shrunk state.
				CollectionOfSearches.Scale = 0.174;
			}
		}
		
		// Resume baggrund animations
		foreach (var state in _activeBaggrunde.Values)
		{
			state.Resume();
		}
		
		// Force an immediate paint so the page isn't blank during the Shell
		// slide transition while the first animation frame stalls on the
		// animator .Wait(). Skip if baggrund objects are mid-creation.
		if (!_pendingBaggrunde && _activeBaggrunde.Count > 0)
		{
			// Paint immediately so the page isn't blank during the transition. This is skipped
			// while halos are still pending.
			PaintOnce();
			_ = AnimationScope.With(() => PaintOnceAnimated().AsTask());
		}
		// Kick the network render loop now that halos are ready. Stop it
		// again in OnDisappearing so no paint/CPU work runs while this tab
		// is out of view.
		NetworkView.StartRenderLoop();
	}
	
	protected override void OnDisappearing()
	{
		base.OnDisappearing();

		// Detach from the shared overlay while hidden, so it doesn't call into an off-screen page.
		ZendaviaChatOverlay.Instance.PropertyChanged -= OnChatVisibleChanged;

		// Reset scrolling here, because pan updates set it and nothing else clears it while the
		// page is hidden.
		CollectionOfSearches.IsScrolling = false;
		
		// Pause ALL zvezdochka animation loops (Break() removes animators entirely)
		foreach (var state in _activeBaggrunde.Values)
		{
			state.Pause();
		}

		// Stop the network render loop while the tab is hidden, so no paint
		// callbacks (now cheap, but still) fire for an invisible view.
		NetworkView.StopRenderLoop();
	}
	
	private async void OnPanUpdated(object? sender, PanUpdatedEventArgs e)
	{
		CollectionOfSearches.IsScrolling = true;
		// Simple forwarding - no smoothing, no tracking
		await CollectionOfSearches.ForceAnimationUpdate(e);
	}
	
	// ══════════════════════════════════════════════════════════════════════════
	//  NetworkViewControl — GPU canvas rendering (drag, zoom, persistence)
	// ══════════════════════════════════════════════════════════════════════════

	private double _networkScrollOffset = 100;
	private bool _animationAlreadyHijackedNetwork;
	private bool _hugSizeQueued;
	private bool _skipSnapOnNextExit;

	/// Triggered after HugNetworkViewToNodes settles. Installs the offset-Y
	/// animator and, when the canvas is captured, scrolls to the bottom.
	private void OnNetworkCanvasHugSettled(double nodeContentHeight)
	{
		if (AnimationWrapper.IsCanvasCaptured)
		{
			NetworkView.UsingOffsetY(_networkScrollOffset);
			// Worked example: with offset 100 and height 800, content 500 lands at 400 and content
			// 1000 clamps to 100. The extra scroll never exceeds the wrapper height.
			_ = NetworkView.ScrollTo(
				_networkScrollOffset + (AnimationWrapper.Height - nodeContentHeight).Clamp(0, AnimationWrapper.Height),
				animate: true,
				easing: Easings.QuinticOut);
		}
		else
			NetworkView.UsingOffsetY(_networkScrollOffset);
	}

	private void OnNetworkViewDataAvailable()
	{
		// Stars still held as pushed out have no new search to chain on;
		// reconcile them now so they don't hang.
		foreach (var star in NetworkView.StarAnimations.Keys.ToList())
		{
			// Pushed-out stars are removed here because no incoming search will chain onto them.
			if (star.SpawnReason == SpawnReason.ExitingPushedOut)
				NetworkView.RemoveStarAnimation(star);
		}

		_= AnimationWrapper.DownnAnimation.Subscribe(this, (s, pd) =>
		{
			// If no stars are animating, the inflight work is aborted instead of switching to the
			// animated-out state.
			if (s.AnimatedStars.Count == 0)
			{
				s.NetworkView.AbortInflight();
				return;
			}
			NetworkView.TransitionToState(ViewState.AnimatedOut);
			CollectionOfSearches.ScrollToBottom();
		});

		// The scroll-bounds tween runs at most once per page. It needs unit app scale, a captured
		// canvas and a tween that actually started.
		if (NetworkViewControl.AppScale == 1.0
			&& AnimationWrapper.IsCanvasCaptured
			&& !_animationAlreadyHijackedNetwork
			&& NetworkView.Tween(nameof(NetworkView.Uds.ScrollBoundsY), _networkScrollOffset, 0.6, Easings.QuinticInOut))
		{
			_animationAlreadyHijackedNetwork = true;
			NetworkView.StartRenderLoop();
			NetworkView.On<Uds>(nameof(NetworkView.Uds.Tick), uds =>
			{
				// Once the tween ends, the tick handler unsubscribes itself and falls back to the
				// fixed offset.
				if (!uds.IsAnimating(nameof(NetworkView.Uds.ScrollBoundsY)))
				{
					NetworkView.Unsubscribe<Uds>(this, nameof(NetworkView.Uds.Tick));
					NetworkView.UsingOffsetY(_networkScrollOffset);
				}
				this.Do(Image.AreaProperty, new Rect(0, _networkScrollOffset, AnimationWrapper.Width, NetworkView.Uds.ScrollBoundsY + NetworkView.Height + 88));
				this.Do(Image.ScaleProperty, uds.AppScale - 0.0002);
			});
		}
		else
			NetworkView.UsingOffsetY(_networkScrollOffset);

		_ = NetworkView.HugNetworkViewToNodes();
		Image.SetFullSize(null);
		_ = Image.PreLoaded(null);
		NetworkView.StartRenderLoop();
	}

	protected override bool OnBackButtonPressed()
	{
		// The back press is consumed only to close an open animation on a visible collection.
		// Otherwise default navigation runs.
		if (animationIsOpen && (CollectionOfSearches?.IsVisible == true))
		{
			ExitAnimation();
			return true;
		}

		return base.OnBackButtonPressed();
	}
	
	
	private void UpdatePersonalSearch(PersonalSearch newSearch)
	{
		// Remove any temporary live results
		Searches.RemoveAll(x => _liveResults.Contains(x));
		
		// Add the new personal search at the beginning
		var personalList = new List<Kreator> { newSearch };
		// The new personal search goes first, followed by at most the last two remaining results,
		// so up to three cards.
		personalList.AddRange(Searches.TakeLast(2));
		
		// Update the display
		CollectionOfSearches.ItemsSource = personalList;
		AnimationWrapper.StartAnimation();
	}
	
	private async Task HandleUnifiedSearchChanged(string searchText)
	{
		// A whitespace-only or empty search text leaves the list and display untouched.
		await Task.Delay(000);

		// Don't clear searches when typing - only update live results
		// Keep the smartcards visible while user is searching
		if (!string.IsNullOrWhiteSpace(searchText))
		{
			// Remove only live results, keep clutter gamers
			Searches.RemoveAll(x => _liveResults.Contains(x));
			
			// Update the display without clearing smartcards
			if (CollectionOfSearches.IsVisible)
			{
				CollectionOfSearches.ItemsSource = Searches.TakeFirstXinListBetter(2);
			}
			else if (top40Show.IsVisible)
			{
				var items = new ObservableCollection<Kreator>();
				foreach (var item in Searches.TakeFirstXinListBetter(7))
				{
					items.Add(new ZendaviaKreator
					{
						Image = item.Image,
						Title = item.Title
					});
				}
				
				if (items.Count > 3)
				{
					// The fourth card gets the same hero sizing as in the new-data handler.
					items[3].ItemHeight = 219;
					items[3].ItemWidth = 181;
				}
				
				top40Show.ItemsSource = items;
			}
		}
	}
}
