using CommunityToolkit.Mvvm.ComponentModel;

namespace Zendavia.Models.Transfers;

/// <summary>
/// An upload item
/// </summary>
public partial class UploadItem : TransferItem
{
}
