/*
 * Observable chat entry made up of message text and a sender flag.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Users;

public partial class Chat : ZendaviaPresentationObject
{
    [ObservableProperty]
    public bool sender;
    [ObservableProperty]
    public string message = string.Empty;
}
