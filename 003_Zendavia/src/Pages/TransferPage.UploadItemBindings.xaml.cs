/*
 * Gives the upload list bindings static read, write and source accessors for five UploadItem
 * properties: Id, Type, Name, FileSize and CompletedDateTime. Each getter pairs the value with a
 * HasValue flag, so a null item yields a default value with false instead of throwing. Each setter
 * does nothing on a null item. Each Source accessor returns the item itself, the object that owns
 * the bound property. CompletedDateTime has a getter and a source but no setter, so it can only be
 * read through these helpers.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Controls.Layout;
using Zendavia.Models.Transfers;
using Zendavia.Services;
using Zendavia.ViewModels;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Pages
{
    public partial class TransferPage : CoreContentPage
    {
        private sealed partial class UploadItemBindings
        {
            /// <summary>
            /// Example: an item with Id 42 yields (42, true), while a null item yields (0, false).
            /// The flag lets a caller tell a missing item apart from a real Id of zero.
            /// </summary>
            private static (long Id, bool HasValue) GetItemId(Zendavia.Models.Transfers.UploadItem item)
            {
                Zendavia.Models.Transfers.UploadItem target = item;
                // The null check is made on the parameter, but the property is read through
                // target, which holds the same reference.
                if ((object)item is not null)
                {
                    return (target.Id, true);
                }

                return default((long, bool));
            }

            /// <summary>
            /// The write is dropped when item is null, and nothing reports that the value was not
            /// stored.
            /// </summary>
            private static void SetItemId(Zendavia.Models.Transfers.UploadItem item, long value)
            {
                Zendavia.Models.Transfers.UploadItem target = item;
                if ((object)item is not null)
                {
                    target.Id = value;
                    return;
                }
            }

            /// <summary>
            /// Returns the item unchanged, including null. It gives the object that owns Id, not
            /// the Id value.
            /// </summary>
            private static object? GetItemIdSource(Zendavia.Models.Transfers.UploadItem item)
            {
                return item;
            }

            /// <summary>
            /// Type can be null on a present item, which gives (null, true). That differs from a
            /// missing item's (null, false).
            /// </summary>
            private static (string? Type, bool HasValue) GetItemType(Zendavia.Models.Transfers.UploadItem item)
            {
                Zendavia.Models.Transfers.UploadItem target = item;
                if ((object)item is not null)
                {
                    return (target.Type, true);
                }

                return default((string, bool));
            }

            private static void SetItemType(Zendavia.Models.Transfers.UploadItem item, string? value)
            {
                Zendavia.Models.Transfers.UploadItem target = item;
                if ((object)item is not null)
                {
                    target.Type = value;
                    return;
                }
            }

            private static object? GetItemTypeSource(Zendavia.Models.Transfers.UploadItem item)
            {
                return item;
            }

            private static (string? Name, bool HasValue) GetItemName(Zendavia.Models.Transfers.UploadItem item)
            {
                Zendavia.Models.Transfers.UploadItem target = item;
                if ((object)item is not null)
                {
                    return (target.Name, true);
                }

                return default((string, bool));
            }

            private static void SetItemName(Zendavia.Models.Transfers.UploadItem item, string? value)
            {
                Zendavia.Models.Transfers.UploadItem target = item;
                if ((object)item is not null)
                {
                    target.Name = value;
                    return;
                }
            }

            private static object? GetItemNameSource(Zendavia.Models.Transfers.UploadItem item)
            {
                return item;
            }

            /// <summary>
            /// FileSize is a long. A null item gives (0, false), which differs from an empty file's
            /// (0, true).
            /// </summary>
            private static (long FileSize, bool HasValue) GetItemFileSize(Zendavia.Models.Transfers.UploadItem item)
            {
                Zendavia.Models.Transfers.UploadItem target = item;
                if ((object)item is not null)
                {
                    return (target.FileSize, true);
                }

                return default((long, bool));
            }

            private static void SetItemFileSize(Zendavia.Models.Transfers.UploadItem item, long value)
            {
                Zendavia.Models.Transfers.UploadItem target = item;
                if ((object)item is not null)
                {
                    target.FileSize = value;
                    return;
                }
            }

            private static object? GetItemFileSizeSource(Zendavia.Models.Transfers.UploadItem item)
            {
                return item;
            }

            /// <summary>
            /// CompletedDateTime is held as a nullable string, so it is passed through as text and
            /// no date parsing happens here.
            /// </summary>
            private static (string? CompletedDateTime, bool HasValue) GetItemCompletedDateTime(Zendavia.Models.Transfers.UploadItem item)
            {
                Zendavia.Models.Transfers.UploadItem target = item;
                if ((object)item is not null)
                {
                    return (target.CompletedDateTime, true);
                }

                return default((string, bool));
            }

            /// <summary>
            /// Like the other Source accessors, this returns the item itself, which may be null.
            /// </summary>
            private static object? GetItemCompletedDateTimeSource(Zendavia.Models.Transfers.UploadItem item)
            {
                return item;
            }
        }
    }
}
