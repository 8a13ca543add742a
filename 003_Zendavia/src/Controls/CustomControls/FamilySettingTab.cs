/*
 * A reusable .NET MAUI view that exposes four bindable properties: a FamilyRole item, view and
 * delete commands, and a delete flag. A parent can bind data and actions into it through these.
 * Each CLR property reads and writes its BindableProperty, not a field, so bound values flow
 * through the binding system.
 */
using Zendavia.Models;
using System.Windows.Input;

namespace Zendavia.Controls.CustomControls;

public partial class FamilySettingTab : ContentView
{
    public static readonly BindableProperty ItemProperty =
        BindableProperty.Create(nameof(Item), typeof(FamilyRole), typeof(FamilySettingTab), null, BindingMode.OneWay);

    public static readonly BindableProperty ViewCommandProperty =
    BindableProperty.Create(nameof(ViewCommand), typeof(ICommand), typeof(FamilySettingTab), null, BindingMode.OneWay);
    public static readonly BindableProperty DeleteCommandProperty =
BindableProperty.Create(nameof(DeleteCommand), typeof(ICommand), typeof(FamilySettingTab), null, BindingMode.OneWay);

    /// <summary>
    /// Defaults to false, so the flag reads as not deletable unless a parent binds or sets true.
    /// </summary>
    public static readonly BindableProperty CanDeleteProfileProperty =
        BindableProperty.Create(nameof(CanDeleteProfile), typeof(bool), typeof(FamilySettingTab), false, BindingMode.OneWay);

    public FamilySettingTab()
    {
        // Loads the markup half of this partial class.
        InitializeComponent();
    }

    public FamilyRole Item { get => (FamilyRole)GetValue(ItemProperty); set => SetValue(ItemProperty, value); }
    public ICommand ViewCommand { get => (ICommand)GetValue(ViewCommandProperty); set => SetValue(ViewCommandProperty, value); }
    public ICommand DeleteCommand { get => (ICommand)GetValue(DeleteCommandProperty); set => SetValue(DeleteCommandProperty, value); }
    public bool CanDeleteProfile { get => (bool)GetValue(CanDeleteProfileProperty); set => SetValue(CanDeleteProfileProperty, value); }
}
