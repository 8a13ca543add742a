/*
 * Marks a transfer as a download; it adds nothing to TransferItem's members.
 */
namespace Zendavia.Models.Transfers;

public class DownloadItem : TransferItem
{
}
