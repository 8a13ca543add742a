/*
 * A MAUI page for searching through a view model. Pressing Enter in the entry starts a background
 * search. When the page is navigated to, except on return from a toolkit popup, it asks the page
 * information service to show its info popup, restarts screenshot playback if a detailed game is
 * open, and refreshes the view model. It also loops a gradient animation on a grid, starting it
 * once the grid has a size and stopping it when the page unloads or leaves its window.
 */
using System.ComponentModel;
using AsyncAwaitBestPractices;
using CommunityToolkit.Maui.Extensions;
using Zendavia.Controls;
using Zendavia.Controls.CustomControls;
using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;
using Zendavia.Services;
using Zendavia.Services.Appearance;
using Zendavia.ViewModels.Gamers;
using Zendavia.Shared.Domain.Enums;

namespace Zendavia.Pages.Gamers;

public partial class AISearchPage : CoreContentPage, IPageWithInformation
	{
		private const string _aiAnimationName = "GradientPointShift";

		private readonly AISearchViewModel _viewModel;

		private readonly IPageInformationService _pageInformationService;

		private readonly IAppearanceService _appearanceService;

		public OptOutKey OptOutKey => OptOutKey.AiChatHelp;

		/// <summary>
		/// Built anew on every read, so the title and sections always use the skin that is active
		/// at that moment.
		/// </summary>
		public PageInformationDefinition PageInformation
		{
			get
			{
				return new PageInformationDefinition
				{
					Title = _appearanceService.ActiveSkin.CommonName,
					Version = 1,
					InfoUrl = "https://support.example/en/articles/11995137",
					Sections =
					[
						new PageInformationSection
						{
							Heading = string.Format(Zendavia.Resources.Strings.Strings.Common_Popup_PageInfo_AISearch_SectionOneHeading, _appearanceService.ActiveSkin.CommonName),
							Body = string.Format(Zendavia.Resources.Strings.Strings.Common_Popup_PageInfo_AISearch_SectionOneBody, _appearanceService.ActiveSkin.CommonName)
						},
						new PageInformationSection
						{
							Heading = Zendavia.Resources.Strings.Strings.Common_Popup_PageInfo_AISearch_SectionTwoHeading,
							Body = string.Format(Zendavia.Resources.Strings.Strings.Common_Popup_PageInfo_AISearch_SectionTwoBody, _appearanceService.ActiveSkin.CommonName)
						}
					]
				};
			}
		}

		public AISearchPage(IPageInformationService pageInformationService, AISearchViewModel viewModel, IAppearanceService appearanceService)
		: base(viewModel)
		{
			InitializeComponent();
			base.BindingContext = viewModel;
			_pageInformationService = pageInformationService;
			_appearanceService = appearanceService;
			_viewModel = viewModel;
			AnimateAi();
		}

		private void AiEntry_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Only text ending in '\r' (Enter) triggers a search, and whitespace-only text is
			// ignored.
			if (!string.IsNullOrEmpty(e.NewTextValue.Trim()) && e.NewTextValue.EndsWith('\r'))
			{
				// The handler returns at once; SafeFireAndForget keeps exceptions from the search
				// from going unobserved.
				_viewModel.HandleSearch().SafeFireAndForget();
			}
		}

		protected override void OnNavigatedTo(NavigatedToEventArgs args)
		{
			// Coming back from a toolkit popup skips all of this, so closing the info popup
			// neither shows it again nor refreshes.
			if (!args.WasPreviousPageACommunityToolkitPopupPage())
			{
				_pageInformationService.RequestShowAsync(this);
				if (_viewModel.ActiveDetailedGame != null)
				{
					ScreenshotSlide.SafeRefreshPlaybackAsync();
				}
				_viewModel.Refresh();
			}
		}

		private void AnimateAi()
		{
			// Both resizing and loading restart the animation, so the gradient follows the grid's
			// current size.
			AiGrid.SizeChanged += delegate
			{
				StartAiAnimation();
			};
			base.Loaded += delegate
			{
				StartAiAnimation();
			};
			base.Unloaded += delegate
			{
				this.AbortAnimation("GradientPointShift");
			};
			base.PropertyChanged += delegate(object? _, PropertyChangedEventArgs e)
			{
				// A null Window means the page has been detached, so the animation is stopped.
				if (e.PropertyName == "Window" && base.Window == null)
				{
					this.AbortAnimation("GradientPointShift");
				}
			};
		}

		private void StartAiAnimation()
		{
			// A zero-sized grid is skipped because the ratio below divides by height; a later
			// SizeChanged starts it instead.
			if (AiGrid.Width > 0.0 && AiGrid.Height > 0.0)
			{
				// Frames every 16 ms over a 4000 ms cycle, and the repeat callback returns true,
				// so it loops until aborted.
				SetupAiAnimation().Commit(this, "GradientPointShift", 16u, 4000u, Easing.Linear, null, () => true);
			}
		}

		private Animation SetupAiAnimation()
		{
			Animation animation = new Animation();
			animation.Add(0.0, 1.0, new Animation(delegate(double v)
			{
				double width = AiGrid.Width;
				double height = AiGrid.Height;
				if (!(width <= 0.0) && !(height <= 0.0))
				{
					// v runs from 0 to 1, which is one full turn per cycle. At v=0.25 on a 200x100
					// grid, offsetX is 0 and offsetY is 2, so StartPoint is (0.5, 2.5) and
					// EndPoint is (0.5, -1.5), mirrored about the centre.
					double angle = Math.PI * 2.0 * v;
					double offsetX = Math.Cos(angle);
					double offsetY = Math.Sin(angle) * width / height;
					AiAnimation.StartPoint = new Point(0.5 + offsetX, 0.5 + offsetY);
					AiAnimation.EndPoint = new Point(0.5 - offsetX, 0.5 - offsetY);
				}
			}));
			return animation;
		}
	}
