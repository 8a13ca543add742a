/*
 * A pagination bar that shows a first-page button, a last-page button, up to five numbered middle
 * slots and previous/next arrows, all driven by a bound PaginationFilter. Assigning the filter
 * subscribes to its PropertyChanged events and schedules a redraw. A later change to TotalPages or
 * PageNumber redraws on the main thread and then runs RefreshCommand. All the buttons call
 * GoToPage, which clamps the page and writes it back to the filter, so a click returns as a
 * PageNumber change that redraws and refreshes.
 */
using System.Windows.Input;
using Zendavia.Models;
using Zendavia.Resources.Strings;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Graphics;
using Color = Microsoft.Maui.Graphics.Color;
using Rectangle = Microsoft.Maui.Controls.Shapes.Rectangle;

namespace Zendavia.Controls;

public partial class PaginationOptions
{
    public static readonly BindableProperty CanLoopProperty =
        BindableProperty.Create(nameof(CanLoop), typeof(bool), typeof(PaginationOptions), default(bool), defaultBindingMode: BindingMode.TwoWay);

    public static readonly BindableProperty RefreshCommandProperty =
        BindableProperty.Create(nameof(RefreshCommand), typeof(ICommand), typeof(PaginationOptions), defaultBindingMode: BindingMode.TwoWay);

    public static readonly BindableProperty PrimaryProperty =
        BindableProperty.Create(nameof(Primary), typeof(Color), typeof(PaginationOptions), Colors.White, defaultBindingMode: BindingMode.TwoWay);

    public static readonly BindableProperty PaginationIdProperty =
        BindableProperty.Create(nameof(PaginationId), typeof(string), typeof(PaginationOptions), string.Empty, defaultBindingMode: BindingMode.TwoWay);

    /// <summary>
    /// The change callback moves the PropertyChanged subscription from the old filter to the new
    /// one and triggers a redraw.
    /// </summary>
    public static readonly BindableProperty PaginationFilterProperty =
        BindableProperty.Create(
            nameof(PaginationFilter),
            typeof(PaginationFilter),
            typeof(PaginationOptions),
            null,
            BindingMode.TwoWay,
            propertyChanged: OnPaginationFilterChanged);

    /// <summary>
    /// One shared Command&lt;int&gt; used by every numbered button; each button's CommandParameter,
    /// set during redraw, supplies the target page.
    /// </summary>
    private readonly ICommand _goToPage;
    /// <summary>
    /// Holds the filter that was actually subscribed, so that exact instance can be unsubscribed
    /// when the property is replaced.
    /// </summary>
    private PaginationFilter? _boundFilter;
    /// <summary>
    /// Set only after all ids are assigned, so a later Loaded event does nothing, while a failed
    /// attempt can be retried.
    /// </summary>
    private bool _automationIdsApplied;

    public PaginationOptions()
    {
        InitializeComponent();

        _goToPage = new Command<int>(GoToPage);
        WireStaticButtons();

        // PaginationId is read on Loaded rather than in the constructor, which lets a binding
        // supply it first.
        Loaded += (_, _) =>
        {
            ApplyAutomationIds();
        };
    }

    public bool CanLoop
    {
        get => (bool)GetValue(CanLoopProperty);
        set => SetValue(CanLoopProperty, value);
    }

    public ICommand? RefreshCommand
    {
        get => (ICommand?)GetValue(RefreshCommandProperty);
        set => SetValue(RefreshCommandProperty, value);
    }

    public Color Primary
    {
        get => (Color)GetValue(PrimaryProperty);
        set => SetValue(PrimaryProperty, value);
    }

    public string PaginationId
    {
        get => (string)GetValue(PaginationIdProperty);
        set => SetValue(PaginationIdProperty, value);
    }

    private static void OnPaginationFilterChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (PaginationOptions)bindable;

        // Unsubscribing first stops a replaced filter from redrawing this control and running its
        // refresh command.
        if (control._boundFilter is not null)
            control._boundFilter.PropertyChanged -= control.OnPaginationFilterPropertyChanged;

        control._boundFilter = newValue as PaginationFilter;

        if (control._boundFilter is not null)
            control._boundFilter.PropertyChanged += control.OnPaginationFilterPropertyChanged;

        MainThread.BeginInvokeOnMainThread(control.RedrawControl);
    }

    private void OnPaginationFilterPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Other filter properties are ignored; only a page count or current page change alters
        // what is drawn.
        if (e.PropertyName is nameof(PaginationFilter.TotalPages) or nameof(PaginationFilter.PageNumber))
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                RedrawControl();
                // The refresh runs after the redraw, with a null parameter.
                RefreshCommand?.Execute(null);
            });
        }
    }

    public PaginationFilter? PaginationFilter
    {
        get => (PaginationFilter?)GetValue(PaginationFilterProperty);
        set => SetValue(PaginationFilterProperty, value);
    }

    private void WireStaticButtons()
    {
        // Previous target is the current page minus one, never below 1; on page 1 it computes 1,
        // which GoToPage treats as no change.
        StartArrow.Command = new Command(() => GoToPage(Math.Max(1, (PaginationFilter?.PageNumber ?? 1) - 1)));
        // Next target is the current page plus one, capped at TotalPages; GoToPage clamps it
        // again.
        EndArrow.Command = new Command(() => GoToPage(Math.Min(PaginationFilter?.TotalPages ?? 1, (PaginationFilter?.PageNumber ?? 1) + 1)));

        StartNumber.Command = _goToPage;
        EndNumber.Command = _goToPage;
        FirstNumber.Command = _goToPage;
        SecondNumber.Command = _goToPage;
        ThirdNumber.Command = _goToPage;
        FourthNumber.Command = _goToPage;
        FifthNumber.Command = _goToPage;
    }

    private void GoToPage(int page)
    {
        if (PaginationFilter is null)
            return;

        // The floor of 1 keeps Clamp's maximum from falling below its minimum when TotalPages is 0
        // or negative.
        var total = Math.Max(1, PaginationFilter.TotalPages);
        page = Math.Clamp(page, 1, total);

        // The write is skipped when nothing would change.
        if (page == PaginationFilter.PageNumber)
            return;

        PaginationFilter.PageNumber = page;
    }

    private void RedrawControl()
    {
        ResetVisuals();

        // ResetVisuals has already hidden the control for one page or fewer; this guard stops the
        // layout work when there are no pages.
        if (PaginationFilter is null || PaginationFilter.TotalPages <= 0)
            return;

        var total = Math.Max(1, PaginationFilter.TotalPages);
        var current = Math.Clamp(PaginationFilter.PageNumber, 1, total);

        StartLabel.Text = "1";
        EndLabel.Text = total.ToString();

        StartNumber.CommandParameter = 1;
        EndNumber.CommandParameter = total;

        SetUnderline(StartUnderline, current == 1);
        SetUnderline(EndUnderline, current == total);

        // Middle slots cover pages 2 to total-1. For total 10: middleMax 9, middleCount 8,
        // slotCount 5. For total 3: one slot (page 2). For total 2 or 1: middleMax is 1, so there
        // are no slots.
        const int preferredSlotCount = 5;
        const int middleMin = 2;
        var middleMax = Math.Max(1, total - 1);
        var middleCount = Math.Max(0, middleMax - middleMin + 1);
        var slotCount = Math.Min(preferredSlotCount, middleCount);

        // With no middle pages, only the first and last buttons remain; every slot, both dots and
        // the middle grid are hidden.
        if (slotCount == 0)
        {
            ApplySlot(FirstNumber, FirstLabel, FirstUnderline, null, current);
            ApplySlot(SecondNumber, SecondLabel, SecondUnderline, null, current);
            ApplySlot(ThirdNumber, ThirdLabel, ThirdUnderline, null, current);
            ApplySlot(FourthNumber, FourthLabel, FourthUnderline, null, current);
            ApplySlot(FifthNumber, FifthLabel, FifthUnderline, null, current);

            StartDots.IsVisible = false;
            EndDots.IsVisible = false;
            MiddleGrid.IsVisible = false;
            return;
        }

        // The window tries to centre the current page (current - 2) but is clamped so that it
        // stays within 2 and middleMax. For total 10 and current 9: desired 7, windowEnd 5, slots
        // 5 to 9. For current 3: desired 1, clamped to 2, slots 2 to 6.
        var desiredStart = current - (preferredSlotCount / 2);
        var windowEnd = Math.Max(middleMin, middleMax - (slotCount - 1));
        var windowStart = Math.Clamp(desiredStart, middleMin, windowEnd);

        // Entries past slotCount stay null, and ApplySlot hides those buttons.
        int?[] slotValues = new int?[preferredSlotCount];

        for (int i = 0; i < slotCount && i < preferredSlotCount; i++)
        {
            slotValues[i] = windowStart + i;
        }

        ApplySlot(FirstNumber, FirstLabel, FirstUnderline, slotValues[0], current);
        ApplySlot(SecondNumber, SecondLabel, SecondUnderline, slotValues[1], current);
        ApplySlot(ThirdNumber, ThirdLabel, ThirdUnderline, slotValues[2], current);
        ApplySlot(FourthNumber, FourthLabel, FourthUnderline, slotValues[3], current);
        ApplySlot(FifthNumber, FifthLabel, FifthUnderline, slotValues[4], current);

        int? first = slotValues.FirstOrDefault(s => s.HasValue);
        int? last = slotValues.Reverse().FirstOrDefault(s => s.HasValue);

        // Start dots appear when a gap lies between page 1 and the first slot, end dots when a gap
        // lies before the last page. For total 10 and current 9, the first slot is 5 (start dots)
        // and the last is 9, which equals total-1 (no end dots).
        var hasStartDots = first.HasValue && first.Value > middleMin;
        var hasEndDots = last.HasValue && last.Value < total - 1;

        StartDots.IsVisible = hasStartDots;
        EndDots.IsVisible = hasEndDots;

        var hasMiddleSlots = slotValues.Any(s => s.HasValue);
        MiddleGrid.IsVisible = hasMiddleSlots;
    }

    private void ResetVisuals()
    {
        // Hides the whole control when there is no filter, a negative page, or one page or fewer.
        if (PaginationFilter is null || PaginationFilter.PageNumber < 0 || PaginationFilter.TotalPages <= 1)
        {
            IsVisible = false;
            return;
        }

        IsVisible = true;
    }

    /// <summary>
    /// A null page hides the slot and clears its parameter; otherwise the slot shows the page,
    /// targets it and is underlined when it is the current page.
    /// </summary>
    private void ApplySlot(ContentButton button, Label label, Rectangle underline, int? page, int current)
    {
        if (page is null)
        {
            button.IsVisible = false;
            button.CommandParameter = null;
            return;
        }

        if (!button.IsVisible)
            button.IsVisible = true;

        label.Text = page.Value.ToString();
        button.CommandParameter = page.Value;

        SetUnderline(underline, page.Value == current);
    }

    private void SetUnderline(Rectangle underline, bool isActive)
    {
        if (underline.IsVisible != isActive)
            underline.IsVisible = isActive;

        // Update accessibility hints on the parent ContentButton
        if (underline.Parent?.Parent is ContentButton contentButton)
        {
            var hint = isActive ? Strings.Common_Misc_ActivePage : Strings.Common_Misc_InactivePage;
            // Hint and description both get the same active or inactive text.
            SemanticProperties.SetHint(contentButton, hint);

            if (isActive)
                SemanticProperties.SetDescription(contentButton, Strings.Common_Misc_ActivePage);
            else
                SemanticProperties.SetDescription(contentButton, Strings.Common_Misc_InactivePage);
        }
    }

    private void ApplyAutomationIds()
    {
        // Any exception is swallowed before the flag is set, so the next Loaded event tries again.
        try
        {
            if (_automationIdsApplied)
                return;

            if (string.IsNullOrEmpty(PaginationId))
                return;

            // Ids take the form PG_<PaginationId>_<suffix>. For example, PaginationId "Orders"
            // gives PG_Orders_Prev and PG_Orders_S1.
            var automationId = "PG_" + PaginationId;

            StartArrow.AutomationId = automationId + "_Prev";
            EndArrow.AutomationId = automationId + "_Next";
            StartNumber.AutomationId = automationId + "_First";
            EndNumber.AutomationId = automationId + "_Last";
            FirstNumber.AutomationId = automationId + "_S1";
            SecondNumber.AutomationId = automationId + "_S2";
            ThirdNumber.AutomationId = automationId + "_S3";
            FourthNumber.AutomationId = automationId + "_S4";
            FifthNumber.AutomationId = automationId + "_S5";

            _automationIdsApplied = true;
        }
        catch (Exception)
        {
            // Ignore automation ID errors
        }
    }
}
