/*
 * Holds one product build for admin screens as generated observable properties for its ids, sizes,
 * version and path, plus flags and date strings derived from them. Changes to IsValid, UploadItem
 * and the two dates also raise change notifications for the members derived from them, so anything
 * bound to those members refreshes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Models.Transfers;
using Zendavia.Mvvm;

namespace Zendavia.Models.Admins;

public partial class AdminProductBuild : ZendaviaPresentationObject
{
    [ObservableProperty] private long id;
    [ObservableProperty] private long productId;
    [ObservableProperty] private long? gameBuildFileId;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(IsInvalid), nameof(CanUpload))] private bool isValid;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(HasUploadItem), nameof(CanUpload))] private UploadItem? uploadItem;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(CreatedDateTime))] private DateTime createdDate;
    [ObservableProperty, NotifyPropertyChangedFor(nameof(UpdatedDateTime))] private DateTime updatedDate;
    [ObservableProperty] private long sizeInBytes;
    [ObservableProperty] private long compressedSizeInBytes;
    [ObservableProperty] private string version = "0.0.0.0";
    [ObservableProperty] private string executablePath = string.Empty;

    public bool IsInvalid => !IsValid;
    public bool HasUploadItem => UploadItem is not null;
    /// <summary>
    /// Upload is offered only for an invalid build with no upload attached: IsValid false and
    /// UploadItem null gives true, and setting either one turns it false.
    /// </summary>
    public bool CanUpload => !IsValid && UploadItem is null;
    public string CreatedDateTime => CreatedDate.ToString("yyyy-MM-dd HH:mm:ss");
    public string UpdatedDateTime => UpdatedDate.ToString("yyyy-MM-dd HH:mm:ss");
}
