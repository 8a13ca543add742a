/*
 * Empty marker messages: only their type carries meaning to recipients.
 */
namespace Zendavia.InternalMessages.StateMessages;

public class ProfileSelectionRequiredMessage { }

public class SessionStateUnknownMessage { }
