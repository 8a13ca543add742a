/*
 * Observable language entry whose id, name and code fields become change-notifying properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

public partial class Language : ZendaviaPresentationObject
{
    [ObservableProperty]
    long id;

    [ObservableProperty]
    string name = string.Empty;

    [ObservableProperty]
    string code = string.Empty;
}
