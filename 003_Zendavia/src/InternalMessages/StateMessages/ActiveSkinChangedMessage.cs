using CommunityToolkit.Mvvm.Messaging.Messages;
using Zendavia.Models;

namespace Zendavia.InternalMessages.StateMessages;

/// <summary>
/// Value holds the SolrelioSkin that has just become active.
/// </summary>
public class ActiveSkinChangedMessage(SolrelioSkin skin) : ValueChangedMessage<SolrelioSkin>(skin);
