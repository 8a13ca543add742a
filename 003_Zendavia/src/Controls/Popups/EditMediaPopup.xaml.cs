/*
 * Hosts a popup that edits game media through a view model, which is handed this popup so it can
 * close it and report the edited collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendavia.Controls.Popups;
using Zendavia.Models;

namespace Zendavia.Controls.Popups;

public partial class EditMediaPopup : ZendaviaPopup, IPopupCloser
{
    public event Action<ObservableCollection<GameMedium>>? Completed;

    public EditMediaPopupViewModel ViewModel { get; }

    public EditMediaPopup(IEnumerable<GameMedium> initialMedia)
    {
        InitializeComponent();
        // Passing this lets the view model close the popup through IPopupCloser.
        ViewModel = new(initialMedia, this);
        BindingContext = ViewModel;
    }

    Task IPopupCloser.CloseAsync(object? result)
    {
        // Any other result type reaches subscribers as null.
        Completed?.Invoke(result as ObservableCollection<GameMedium>);
        return CloseAsync();
    }
}
