/*
 * Edits a list of strings in a popup. The popup creates its view model and passes itself as the
 * IPopupCloser. The view model holds one item per non-blank trimmed value, and each item removes
 * itself through a callback. New entries are added only when they are non-blank and not a
 * case-insensitive duplicate. Save closes with a fresh list of the values, and Cancel closes with
 * null. The popup raises Completed with that result and then closes itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Resources.Strings;
using Microsoft.Maui.Controls;
using System.Threading.Tasks;

namespace Zendavia.Controls.Popups;

public partial class EditStringListPopup : ZendaviaPopup, IPopupCloser
{
    public EditStringListPopupViewModel ViewModel { get; }

    public event Action<List<string>> Completed;

    public EditStringListPopup(IEnumerable<string> initialValues, string title = null)
    {
        InitializeComponent();
        // A null title falls back to the localized default.
        title ??= Strings.Common_Popup_EditList;
        ViewModel = new EditStringListPopupViewModel(initialValues, title, this);
        BindingContext = ViewModel;
    }

    Task IPopupCloser.CloseAsync(object result)
    {
        // Completed runs before the close starts, and any result that is not a List<string>, such
        // as Cancel's null, reaches handlers as null.
        Completed?.Invoke(result as List<string>);
        return CloseAsync(default);
    }
}

public partial class EditStringListItemViewModel : ObservableObject
{
    /// <summary>
    /// Callback from the owning view model that removes this item from its Items collection.
    /// </summary>
    private readonly Action<EditStringListItemViewModel> _delete;

    public EditStringListItemViewModel(string value, Action<EditStringListItemViewModel> delete)
    {
        Value = value;
        _delete = delete;
    }

    public string Value { get; }

    [RelayCommand]
    private void Delete() => _delete(this);
}

public partial class EditStringListPopupViewModel : ObservableObject
{
    private readonly IPopupCloser _popupCloser;

    public ObservableCollection<EditStringListItemViewModel> Items { get; } = [];

    public EditStringListPopupViewModel(IEnumerable<string> initialValues, string title, IPopupCloser popupCloser)
    {
        _popupCloser = popupCloser;
        Title = title;

        // A null source leaves the list empty.
        if (initialValues == null)
        {
            return;
        }

        // Initial values are trimmed and blank ones dropped, but duplicates are kept, unlike in
        // Add.
        foreach (var value in initialValues)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                continue;
            }

            AddItem(value.Trim());
        }
    }

    public string Title { get; }

    /// <summary>
    /// Each change to NewValue re-raises CanAdd and re-evaluates AddCommand, so adding is enabled
    /// only while the text is non-blank.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanAdd))]
    [NotifyCanExecuteChangedFor(nameof(AddCommand))]
    private string _newValue = string.Empty;

    public bool CanAdd => !string.IsNullOrWhiteSpace(NewValue);

    [RelayCommand(CanExecute = nameof(CanAdd))]
    private void Add()
    {
        var trimmed = NewValue.Trim();
        if (string.IsNullOrWhiteSpace(trimmed))
        {
            return;
        }

        // For example, after "Foo" is stored, an input of " foo " is rejected, and NewValue is not
        // cleared, so the text stays in the input.
        if (Items.Any(item => string.Equals(item.Value, trimmed, StringComparison.OrdinalIgnoreCase)))
        {
            return;
        }

        AddItem(trimmed);
        NewValue = string.Empty;
    }

    private void AddItem(string value)
    {
        Items.Add(new EditStringListItemViewModel(value, DeleteItem));
    }

    private void DeleteItem(EditStringListItemViewModel item)
    {
        Items.Remove(item);
    }

    [RelayCommand]
    private Task Cancel() => _popupCloser.CloseAsync(null);

    /// <summary>
    /// The values are copied in display order into a new list.
    /// </summary>
    [RelayCommand]
    private Task Save() => _popupCloser.CloseAsync(Items.Select(item => item.Value).ToList());
}
