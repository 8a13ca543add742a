/*
 * Observable model of one AI conversation: a nullable id, a title that defaults to empty, and its
 * ordered conversation points.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts;

public partial class AIConversation : ZendaviaPresentationObject
{
    [ObservableProperty]
    private long? id;

    [ObservableProperty]
    private string title = string.Empty;

    [ObservableProperty]
    private ObservableCollection<AIConversationPoint> aIConversationPoints = [];
}
