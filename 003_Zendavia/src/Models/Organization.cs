/*
 * Bindable organization record; the toolkit generator turns each annotated field into a public
 * property that raises change notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

public partial class Organization : ZendaviaPresentationObject
{
    [ObservableProperty]
    long id;
    [ObservableProperty]
    string? description;
    [ObservableProperty]
    string? businessUrl;
    [ObservableProperty] 
    private string name = string.Empty;
}
