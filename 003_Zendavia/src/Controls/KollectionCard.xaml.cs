/*
 * Shows a game media overlay on a card button while a pointer or hover flag is set, and lets the
 * options command toggle the overlay's mute. Changing PointerOverlay or HoverOverlay recomputes
 * IsOverlayVisible. That change builds or drops a GameMediaOverlayView as the card's Content, but
 * only when the binding context is a DetailedKollectionGameViewModel. Mute state lives in the
 * card's ShouldMute, which is bound two-way to each new overlay, so it survives hiding and
 * reshowing.
 */
using CommunityToolkit.Maui.Core.Primitives;
using CommunityToolkit.Maui.Views;
using LormeDor.Domain;
using LormeDor.Focus;
using Microsoft.Maui.Graphics;
using System.Windows.Input;

namespace Zendavia.Controls
{
    public class KollectionCard : ContentButton, IFocusOptions, IFocusCommand
    {
        /// <summary>
        /// Non-null only between a show and a hide; SetMediaBinding and OptionsCommand check it
        /// before use.
        /// </summary>
        private GameMediaOverlayView? overlayView;

        private static void OnIsShowingOverlayChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is KollectionCard card)
            {
                // With any other binding context, both show and hide are ignored and Content keeps
                // whatever it held.
                if (card.BindingContext is Zendavia.ViewModels.Kollections.DetailedKollectionGameViewModel gameViewModel)
                {
                    if (card.IsOverlayVisible)
                    {
                        // Background and media are set once here rather than bound, so later view
                        // model changes reach the overlay only when it is rebuilt.
                        card.overlayView = new GameMediaOverlayView()
                        {
                            HeightRequest = 180,
                            WidthRequest = 320,
                            BindingContext = card.BindingContext,
                            StaticBackground = gameViewModel.BackgroundTitleCard,
                            Media = gameViewModel.AllMedia,
                            AnimationMode = GameMediaOverlayView.AnimationModeType.AutoPlay,
                        };

                        // The binding is set on every rebuild, so a new overlay starts with the
                        // card's current mute value instead of its own default.
                        card.SetMediaBinding();
                        card.Content = card.overlayView;
                    }
                    else
                    {
                        // Hiding drops the overlay and takes it off the card; after this the
                        // options command does nothing until the overlay is shown again.
                        card.overlayView = null!;
                        card.Content = null;
                    }
                }
            }
        }

        /// <summary>
        /// PointerOverlay and HoverOverlay are combined with OR, so either one alone keeps the
        /// overlay visible.
        /// </summary>
        public static readonly BindableProperty PointerOverlayProperty =
            BindableProperty.Create(nameof(PointerOverlay), typeof(bool), typeof(KollectionCard), false, propertyChanged: OnPointerOverlayChanged);

        private static void OnPointerOverlayChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is KollectionCard card)
            {
                card.UpdateOverlay();
            }
        }

        public bool PointerOverlay
        {
            get => (bool)GetValue(PointerOverlayProperty);
            set => SetValue(PointerOverlayProperty, value);
        }

        public static readonly BindableProperty HoverOverlayProperty =
            BindableProperty.Create(nameof(HoverOverlay), typeof(bool), typeof(KollectionCard), false, propertyChanged: OnHoverOverlayChanged);

        private static void OnHoverOverlayChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is KollectionCard card)
            {
                card.UpdateOverlay();
            }
        }

        public bool HoverOverlay
        {
            get => (bool)GetValue(HoverOverlayProperty);
            set => SetValue(HoverOverlayProperty, value);
        }

        public static readonly BindableProperty IsOverlayVisibleProperty =
            BindableProperty.Create(nameof(IsOverlayVisible), typeof(bool), typeof(KollectionCard), false, propertyChanged: OnIsShowingOverlayChanged);

        public bool IsOverlayVisible
        {
            get => (bool)GetValue(IsOverlayVisibleProperty);
            set => SetValue(IsOverlayVisibleProperty, value);
        }

        private void UpdateOverlay()
        {
            // Example: with pointer true and hover true, clearing pointer leaves the result true,
            // so no rebuild happens. MAUI raises propertyChanged only when the value actually
            // differs.
            IsOverlayVisible = this.PointerOverlay || this.HoverOverlay;
        }

        public static readonly BindableProperty ShouldMuteProperty =
            BindableProperty.Create(nameof(ShouldMute), typeof(bool), typeof(KollectionCard), true);

        public bool ShouldMute
        {
            get => (bool)GetValue(ShouldMuteProperty);
            set => SetValue(ShouldMuteProperty, value);
        }

        private void SetMediaBinding()
        {
            this.overlayView?.SetBinding(GameMediaOverlayView.ShouldMuteProperty, new Binding(nameof(ShouldMute), BindingMode.TwoWay, source: this));
        }

        /// <summary>
        /// A new Command is created on each read. Flipping the overlay's mute flows back to
        /// ShouldMute through the two-way binding.
        /// </summary>
        public ICommand OptionsCommand => new Command(() =>
        {
            if (this.overlayView is not null)
            {
                this.overlayView.ShouldMute = !this.overlayView.ShouldMute;
            }
        });

        public object? OptionsParameter => null;
    }
}
