/*
 * Builds a flyout navigation entry whose layout comes from the bound Item. Setting Item clears the
 * grid and builds one of two layouts: an icon-only header layout for the item titled "Home", or a
 * text layout for any other item. In both layouts a transparent button added last sits on top,
 * runs ClickedCommand and passes the item as its parameter. PrimaryColor is pushed straight into
 * the underline, the unselected icon tint and the checked label. Pointer enter and exit toggle the
 * icon tint and the unchecked label color, so these children must exist before any layout is
 * built.
 */
using System.Windows.Input;
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Zendavia.Centers;
using Path = Microsoft.Maui.Controls.Shapes.Path;

namespace Zendavia.Controls
{
    public class CustomFlyoutButton : ContentView
    {
        /// <summary>
        /// All child views are created once in the constructor and reused by each rebuild, so
        /// OnColorChanged and the pointer handlers can write to them even before Item is set.
        /// </summary>
        Grid ContentGrid { get; set; }
        Button FlyoutButton { get; set; }
        TintableImage UnselectedHeaderImage { get; set; }
        TintableImage SelectedHeaderImage { get; set; }
        Label FlyoutLabel { get; set; }
        Label FlyoutLabelPrimary { get; set; }
        Path ButtonUnderline { get; set; }

        /// <summary>
        /// Assigning a different item runs OnItemChanged, which rebuilds the whole layout.
        /// </summary>
        public SolrelioFlyoutItem Item
        {
            get => (SolrelioFlyoutItem)GetValue(ItemProperty);
            set => SetValue(ItemProperty, value);
        }

        /// <summary>
        /// The overlay button runs this command and passes the current Item as its command
        /// parameter.
        /// </summary>
        public ICommand ClickedCommand
        {
            get => (ICommand)GetValue(ClickedCommandProperty);
            set => SetValue(ClickedCommandProperty, value);
        }

        public Color PrimaryColor
        {
            get => (Color)GetValue(PrimaryColorProperty);
            set => SetValue(PrimaryColorProperty, value);
        }

        /// <summary>
        /// No layout is built here; Content stays unset until Item is assigned. The pointer
        /// recognizer is attached to the view itself, so it works the same for either layout.
        /// </summary>
        public CustomFlyoutButton()
        {
            ContentGrid = new Grid();
            FlyoutButton = new Button();
            FlyoutLabel = new Label();
            FlyoutLabelPrimary = new Label();
            ButtonUnderline = new Path();
            UnselectedHeaderImage = new TintableImage();
            SelectedHeaderImage = new TintableImage();

            var navigationItemPointerGestureRecognizer = new PointerGestureRecognizer();
            navigationItemPointerGestureRecognizer.PointerEntered += OnPointerEntered;
            navigationItemPointerGestureRecognizer.PointerExited += OnPointerExited;
            GestureRecognizers.Add(navigationItemPointerGestureRecognizer);
        }

        /// <summary>
        /// Writes the new color directly into three children. After the "axel" build replaces
        /// ButtonUnderline, the field points to the drawn path, so later color changes reach the
        /// visible underline.
        /// </summary>
        static void OnColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var theButton = bindable as CustomFlyoutButton;

            Color newPrimaryColor = newValue as Color;

            theButton.ButtonUnderline.Stroke = newPrimaryColor;
            theButton.UnselectedHeaderImage.TintColor = newPrimaryColor;
            theButton.FlyoutLabelPrimary.TextColor = newPrimaryColor;
        }

        static void OnItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as CustomFlyoutButton;

            var newItem = newValue as SolrelioFlyoutItem;

            // A null item keeps the current layout and tooltip as they are.
            if (newItem == null)
            {
                return;
            }

            // By the time this callback runs, Item already holds the new value, so this title is
            // newItem.Title.
            ToolTipProperties.SetText(control.ContentGrid, control.Item.Title);

            // The layout is rebuilt from scratch for each new item.
            control.ContentGrid.Children.Clear();

            // The comparison is exact and case-sensitive: an item titled "home" gets the normal
            // text layout.
            if (newItem.Title == "Home")
            {
                control.BuildHeader();
            }
            else
            {
                control.BuildNormal();
            }

            // The id is set only while AutomationId is empty, so only the first titled item sets
            // it. For example, Title "Search" gives "Search_Nav", and later items keep that id and
            // description.
            if (string.IsNullOrEmpty(control.AutomationId) && newItem != null && newItem.Title != null)
            {
                control.AutomationId = newItem.Title + "_Nav";
                SemanticProperties.SetDescription(control, newItem.Title);
            }
        }

        /// <summary>
        /// The callback runs only when the value actually changes, so assigning the same item again
        /// does not rebuild.
        /// </summary>
        public static readonly BindableProperty ItemProperty =
    BindableProperty.Create(nameof(Item), typeof(SolrelioFlyoutItem), typeof(CustomFlyoutButton), null, propertyChanged: OnItemChanged);
        public static readonly BindableProperty ClickedCommandProperty =
            BindableProperty.Create(nameof(ClickedCommand), typeof(ICommand), typeof(CustomFlyoutButton));
        /// <summary>
        /// The callback does not run for the Transparent default, so children keep their own colors
        /// until a value is assigned.
        /// </summary>
        public static readonly BindableProperty PrimaryColorProperty =
            BindableProperty.Create(nameof(PrimaryColor), typeof(Color), typeof(CustomFlyoutButton), Colors.Transparent,
                propertyChanged: OnColorChanged);

        /// <summary>
        /// Hovering shows the unselected icon in its current TintColor and turns the unchecked
        /// label white.
        /// </summary>
        void OnPointerEntered(object sender, PointerEventArgs e)
        {
            UnselectedHeaderImage.TintEnabled = true;
            FlyoutLabel.TextColor = Colors.White;
        }

        /// <summary>
        /// Restores the untinted icon and the #c4c4c4 label color that BuildNormal starts with.
        /// </summary>
        void OnPointerExited(object sender, PointerEventArgs e)
        {
            UnselectedHeaderImage.TintEnabled = false;
            FlyoutLabel.TextColor = Color.FromRgba("#c4c4c4");
        }

        /// <summary>
        /// Both images share one grid cell and the same icon source. The selected image is always
        /// tinted and is visible only while IsChecked is true, so it covers the unselected image.
        /// The button is added last so it lies on top and receives taps.
        /// </summary>
        void BuildHeader()
        {
            FlyoutButton.BackgroundColor = Colors.Transparent;
            FlyoutButton.BorderWidth = 0;
            FlyoutButton.SetBinding(Button.CommandProperty, new Binding { Source = this, Path = nameof(ClickedCommand), Mode = BindingMode.Default });
            FlyoutButton.SetBinding(Button.CommandParameterProperty, new Binding { Source = this, Path = nameof(Item), Mode = BindingMode.Default });

            UnselectedHeaderImage.DefaultColor = Color.FromRgba("#c4c4c4");
            UnselectedHeaderImage.HeightRequest = 60;
            UnselectedHeaderImage.SetBinding(TintableImage.SourceProperty, new Binding { Source = this, Path = $"{nameof(Item)}.{nameof(SolrelioFlyoutItem.FlyoutIcon)}", Mode = BindingMode.Default });
            // OnColorChanged also writes TintColor, so whichever runs later decides the hover
            // tint.
            UnselectedHeaderImage.TintColor = Colors.White;
            UnselectedHeaderImage.TintEnabled = false;
            UnselectedHeaderImage.WidthRequest = 60;
            UnselectedHeaderImage.Aspect = Aspect.AspectFit;

            SelectedHeaderImage.DefaultColor = Color.FromRgba("#c4c4c4");
            SelectedHeaderImage.HeightRequest = 60;
            SelectedHeaderImage.SetBinding(TintableImage.SourceProperty, new Binding { Source = this, Path = $"{nameof(Item)}.{nameof(SolrelioFlyoutItem.FlyoutIcon)}", Mode = BindingMode.Default });
            // A dynamic resource follows later changes to the "Primary" resource, independently of
            // PrimaryColor.
            SelectedHeaderImage.SetDynamicResource(TintableImage.TintColorProperty, "Primary");
            SelectedHeaderImage.SetBinding(TintableImage.IsVisibleProperty, new Binding { Source = this, Path = $"{nameof(Item)}.{nameof(SolrelioFlyoutItem.IsChecked)}", Mode = BindingMode.Default });
            SelectedHeaderImage.WidthRequest = 60;
            SelectedHeaderImage.Aspect = Aspect.AspectFit;
            SelectedHeaderImage.TintEnabled = true;

            ContentGrid.Padding = new Thickness(10, 0, 10, 0);
            ContentGrid.HorizontalOptions = LayoutOptions.Start;

            ContentGrid.Children.Add(UnselectedHeaderImage);
            ContentGrid.Children.Add(SelectedHeaderImage);
            ContentGrid.Children.Add(FlyoutButton);

            Content = ContentGrid;
        }

        /// <summary>
        /// The two labels share one cell and have opposite IsVisible bindings, so exactly one of
        /// them shows for any IsChecked value. The button goes on top as in the header layout.
        /// </summary>
        void BuildNormal()
        {
            FlyoutButton.BackgroundColor = Colors.Transparent;
            FlyoutButton.BorderWidth = 0;
            FlyoutButton.SetBinding(Button.CommandProperty, new Binding { Source = this, Path = nameof(ClickedCommand), Mode = BindingMode.Default });
            FlyoutButton.SetBinding(Button.CommandParameterProperty, new Binding { Source = this, Path = nameof(Item), Mode = BindingMode.Default });

            FlyoutLabel.SetBinding(Label.TextProperty, new Binding { Source = this, Path = $"{nameof(Item)}.{nameof(SolrelioFlyoutItem.Title)}", Mode = BindingMode.Default });
            FlyoutLabel.FontSize = 15;
            FlyoutLabel.FontFamily = "MontyMedium";
            FlyoutLabel.HorizontalOptions = LayoutOptions.Center;
            FlyoutLabel.VerticalOptions = LayoutOptions.Center;
            FlyoutLabel.TextTransform = TextTransform.Uppercase;
            // The inverted converter makes this gray label show only while the item is unchecked.
            FlyoutLabel.SetBinding(Label.IsVisibleProperty, new Binding { Source = this, Path = $"{nameof(Item)}.{nameof(SolrelioFlyoutItem.IsChecked)}", Mode = BindingMode.Default, Converter = new InvertedBoolConverter() });
            FlyoutLabel.TextColor = Color.FromRgba("#c4c4c4");

            FlyoutLabelPrimary.SetBinding(Label.TextProperty, new Binding { Source = this, Path = $"{nameof(Item)}.{nameof(SolrelioFlyoutItem.Title)}", Mode = BindingMode.Default });
            FlyoutLabelPrimary.FontSize = 15;
            FlyoutLabelPrimary.FontFamily = "MontyMedium";
            FlyoutLabelPrimary.HorizontalOptions = LayoutOptions.Center;
            FlyoutLabelPrimary.VerticalOptions = LayoutOptions.Center;
            FlyoutLabelPrimary.TextTransform = TextTransform.Uppercase;
            // This label shows only while the item is checked. Its color comes from the "Primary"
            // resource, and OnColorChanged may overwrite it.
            FlyoutLabelPrimary.SetBinding(Label.IsVisibleProperty, new Binding { Source = this, Path = $"{nameof(Item)}.{nameof(SolrelioFlyoutItem.IsChecked)}", Mode = BindingMode.Default });
            FlyoutLabelPrimary.SetDynamicResource(Label.TextColorProperty, "Primary");

            ContentGrid.Margin = new Thickness(25, 0, 0, 0);

            // If there is no active skin, the null-conditional yields null, so the underline is
            // skipped.
            if (AppearanceCenter.ActiveSkin?.Name == "axel")
            {
                ButtonUnderline.Margin = new Thickness(0, 0, 0, 0);
                // Replaces the path created in the constructor, so the margin set just above
                // applies to the discarded path. The line runs along y=50 and then rises at the
                // end. For a Width of 100 it goes from (10,50) to (88,50) to (100,42).
                ButtonUnderline = new Path()
                {
                    Stroke = PrimaryColor,
                    StrokeThickness = 2,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Start,
                    Data = new PathGeometry
                    {
                        Figures = new PathFigureCollection
                        {
                            new PathFigure
                            {
                                 StartPoint = new Point(10, 50),
                                 Segments = new PathSegmentCollection
                                 {
                                     new LineSegment
                                     {
                                         Point = new Point(Item.Width - 12, 50)
                                     },
                                     new LineSegment
                                     {
                                         Point = new Point(Item.Width, 42)
                                     }
                                 }
                            }
                        }
                    }
                };

                // Like the primary label, the underline shows only while the item is checked.
                ButtonUnderline.SetBinding(IsVisibleProperty, new Binding { Source = this, Path = $"{nameof(Item)}.{nameof(SolrelioFlyoutItem.IsChecked)}", Mode = BindingMode.Default });
                ContentGrid.Children.Add(ButtonUnderline);
                // The grid width equals Item.Width so the path ends at the grid edge. This margin
                // replaces the 25-unit margin set earlier.
                ContentGrid.WidthRequest = Item.Width;
                ContentGrid.Margin = new Thickness(5, 0, 0, 0);
            }

            SelectedHeaderImage.SetBinding(TintableImage.TintEnabledProperty, new Binding { Source = this, Path = $"{nameof(Item)}.{nameof(SolrelioFlyoutItem.IsChecked)}", Mode = BindingMode.Default });

            ContentGrid.Children.Add(FlyoutLabel);
            ContentGrid.Children.Add(FlyoutLabelPrimary);
            // Added last so the transparent button covers the labels and takes the taps.
            ContentGrid.Children.Add(FlyoutButton);

            Content = ContentGrid;
        }
    }
}
