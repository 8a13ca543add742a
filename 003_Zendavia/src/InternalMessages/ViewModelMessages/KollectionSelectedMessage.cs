/*
 * Value-changed message whose Value is the selected DetailedKollectionViewModel instance.
 */
namespace Zendavia.InternalMessages.ViewModelMessages;

public class KollectionSelectedMessage(ViewModels.Kollections.DetailedKollectionViewModel kollection)
    : CommunityToolkit.Mvvm.Messaging.Messages.ValueChangedMessage<ViewModels.Kollections.DetailedKollectionViewModel>(kollection);
