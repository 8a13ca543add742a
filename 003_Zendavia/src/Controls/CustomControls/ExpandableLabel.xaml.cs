/*
 * Shows a text cut to MaxLength characters plus "..." with a button that toggles between the cut
 * and full text and switches its caption between show-more and show-less. Once a usable width is
 * allocated, the container height is measured for both forms, and the collapsed height is pinned;
 * toggling then swaps between the stored heights. Setting Text collapses the view again and, if
 * heights were already measured, measures them again.
 */
using System;
using Strings = Zendavia.Resources.Strings;

namespace Zendavia.Controls.CustomControls;

public partial class ExpandableLabel : ContentView
{
    #region Propriétés
    public string Text 
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public int MaxLength 
    {
        get => (int)GetValue(MaxLengthProperty);
        set => SetValue(MaxLengthProperty, value);
    }

    /// <summary>
    /// With MaxLength 100 and a 150-character collapsed Text, this yields the first 100 characters
    /// plus "..." (103 characters); a Text of exactly 100 characters is returned unchanged.
    /// </summary>
    public string DisplayText => !_isExpanded && !string.IsNullOrEmpty(Text) && Text.Length > MaxLength
        ? Text[..MaxLength] + "..."
        : Text;

    public bool IsToggleButtonVisible => !string.IsNullOrEmpty(Text) && Text.Length > MaxLength;
    #endregion
    #region Attributs
    public static readonly BindableProperty TextProperty =
                          BindableProperty.Create("Text", typeof(string), typeof(ExpandableLabel), string.Empty, BindingMode.TwoWay, null, OnTextChanged);
    public static readonly BindableProperty MaxLengthProperty =
                          BindableProperty.Create("MaxLength", typeof(int), typeof(ExpandableLabel), 100, BindingMode.TwoWay);

    private bool _isExpanded;

    /// <summary>
    /// Both heights stay unused until _heightsCalculated is set; until then the container sizes
    /// itself to its content.
    /// </summary>
    private double _collapsedHeight;
    private double _expandedHeight;
    private bool _heightsCalculated;
    #endregion

    public ExpandableLabel()
    {
        InitializeComponent();

        ToggleButton.Command = new Command(ToggleExpandCollapse);

        UpdateView();
    }

    #region Methods
    private static void OnTextChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var label = (ExpandableLabel)bindable;
        if (label._heightsCalculated)
        {
            label._isExpanded = false;
            // Setting -1 clears the pinned height, so the next measurement follows the new text
            // rather than the old fixed size.
            label.TextContainer.HeightRequest = -1;
        }
        label.UpdateView();
        if (label._heightsCalculated)
            label.CalculateHeights(label.Width);
    }

    private void UpdateView()
    {
        // A null Text counts as length 0, so the button is hidden.
        var hasMoreText = (Text?.Length ?? 0) > MaxLength;

        ToggleButton.IsVisible = hasMoreText;
        DataLabel.Text = !_isExpanded && hasMoreText
            ? $"{Text.AsSpan(0, MaxLength)}..."
            : Text;

        SeeLabel.Text = _isExpanded ? Strings.Strings.Common_Misc_ShowLess : Strings.Strings.Common_Misc_ShowMore;
    }

    private async void ToggleExpandCollapse()
    {
        #region Gestion du statut visuel et de la hauteur du composant
        _isExpanded = !_isExpanded;
        if (_isExpanded)
            DataLabel.Text = Text;
        else
            DataLabel.Text = Text?.Length > MaxLength
                ? Text.Substring(0, MaxLength) + "..."
                : Text;
        if (_heightsCalculated)
            TextContainer.HeightRequest = _isExpanded ? _expandedHeight : _collapsedHeight;
        #endregion

        // action du bouton toggle
        SeeLabel.Text = _isExpanded
            ? Strings.Strings.Common_Misc_ShowLess
            : Strings.Strings.Common_Misc_ShowMore;
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        // Calculer les hauteurs seulement quand on a une largeur valide
        if (!_heightsCalculated && width > 0 && !double.IsInfinity(width))
        {
            CalculateHeights(width);
            _heightsCalculated = true;
        }
    }

    private async void CalculateHeights(double width)
    {
        // An empty Text skips measurement, yet OnSizeAllocated still sets the flag afterwards.
        if (string.IsNullOrEmpty(Text)) return;

        var truncatedText = Text.Length > MaxLength ? Text.Substring(0, MaxLength) + "..." : Text;

        // Mesurer la hauteur collapsed
        DataLabel.Text = truncatedText;
        // The one-millisecond await yields so that layout can run before the container's Height is
        // read.
        await Task.Delay(1);
        _collapsedHeight = TextContainer.Height;

        // Mesurer la hauteur expanded
        DataLabel.Text = Text;
        await Task.Delay(1);
        _expandedHeight = TextContainer.Height;

        // Remettre à l'état collapsed
        _isExpanded = false;
        DataLabel.Text = truncatedText;
        // Ends collapsed with the pinned height, whatever state the toggle was in.
        TextContainer.HeightRequest = _collapsedHeight;
        _heightsCalculated = true;
    }
    #endregion
}
