/*
 * Holds an account's profile as bindable state. The toolkit source generator turns each
 * ObservableProperty field into a public property that raises change notifications through the
 * ObservableObject base under ZendaviaPresentationObject.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models;

public partial class Account : ZendaviaPresentationObject
{
    [ObservableProperty]
    private string id = string.Empty;

    [ObservableProperty]
    private string firstName;

    [ObservableProperty]
    private string lastName;

    [ObservableProperty]
    private string email;

    [ObservableProperty]
    private string phone;

    [ObservableProperty]
    private DateTime? dateOfBirthUtc;

    [ObservableProperty]
    private string publicIdentifier;

    /// <summary>
    /// Per-account subscription flag, separate from the session's HasZendaviaPlus used by
    /// navigation.
    /// </summary>
    [ObservableProperty]
    private bool hasZendaviaPlus;

    [ObservableProperty]
    private bool isAccountTypeSelected;

    [ObservableProperty]
    private long countryId = 1;

    [ObservableProperty]
    private long languageId = 1;

    /// <summary>
    /// Starts as an empty collection, so bindings can enumerate it before roles are assigned. The
    /// string fields other than id start as null.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<AccountRole> accountRoles = new();
}
