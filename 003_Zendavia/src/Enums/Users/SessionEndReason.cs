/*
 * Why a session ended: the user chose to end it, or the server revoked it.
 */
namespace Zendavia.Enums.Users;

public enum SessionEndReason
{
    UserInitiated,
    ServerRevoked
}
