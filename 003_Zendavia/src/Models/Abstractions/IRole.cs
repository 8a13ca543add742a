/*
 * Role with a settable id, display name and icon, plus a read-only icon letter.
 */
namespace Zendavia.Models.Abstractions;

public interface IRole
{
    long Id { get; set; }
    string DisplayName { get; set; }
    string Icon { get; set; }
    string IconLetter { get; }
}
