/*
 * Observable model for a visibility request that links a game id and an organization. It carries a
 * status string matched against three constants, plus creation and response times. The derived
 * display properties are kept out of JSON.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using System.Text.Json.Serialization;

namespace Zendavia.Models;

public partial class VisibilityRequest : ZendaviaPresentationObject
{
    #region Constants

    /// <summary>
    /// RequestStatus is compared to these with ordinal, case-sensitive string equality, so "new"
    /// does not count as New.
    /// </summary>
    public const string REQUEST_STATUS_NEW = "New";
    public const string REQUEST_STATUS_DENIED = "Denied";
    public const string REQUEST_STATUS_ACCEPTED = "Accepted";

    #endregion

    #region Properties

    [ObservableProperty]
    private long id;
    [ObservableProperty]
    private long zendaviaGameId;
    [ObservableProperty]
    private string name = string.Empty;
    [ObservableProperty]
    private long organizationId;
    [ObservableProperty]
    private string organizationName = string.Empty;
    [ObservableProperty]
    private string requestResponse = string.Empty;
    [NotifyPropertyChangedFor(nameof(RequestStatusNew))]
    [ObservableProperty]
    private string requestStatus;
    [ObservableProperty]
    private DateTime requestRespondedAt;
    [ObservableProperty]
    private DateTime createdAt;

    #endregion

    #region Presentation Properties

    [JsonIgnore]
    public bool RequestStatusNew
    {
        get
        {
            return RequestStatus == REQUEST_STATUS_NEW;
        }
    }

    [JsonIgnore]
    public string CreatedAtAsString
    {
        get
        {
            // Gives a two-digit month, day and year, then unpadded 12-hour time with seconds and
            // the culture's AM/PM designator. The "/" becomes the current culture's date
            // separator.
            return CreatedAt.ToString("MM/dd/yy h:mm:ss tt");
        }
    }

    [JsonIgnore]
    public string RequestRespondedAtAsString
    {
        get
        {
            // A new request has no response yet, so the localized not-applicable abbreviation is
            // shown in upper case instead of the time.
            if (RequestStatus == REQUEST_STATUS_NEW)
            {
                return Strings.Common_Misc_NotApplicableAbbrev.ToUpper();
            }
            else
            {
                return RequestRespondedAt.ToString("MM/dd/yy h:mm:ss tt");
            }
        }
    }

    #endregion
}
